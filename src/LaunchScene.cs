/*
 * Starts loading the scene indexed by MyGameConstants.sceneToLoad at start-up and lets it activate
 * once loaded.
 */
using UnityEngine;
using System.Collections;

public class LaunchScene : MonoBehaviour {

	// Use this for initialization
	private AsyncOperation async;
	void Start () {
	StartCoroutine(LoadSceneRequest());
	}
	
	/// <summary>
	/// Needs Start's coroutine to have run first, or async is still null.
	/// </summary>
	public void LoadScene(){
		async.allowSceneActivation = true;
	}
	IEnumerator LoadSceneRequest () {
		async = (Application.LoadLevelAsync(MyGameConstants.sceneToLoad));
		async.allowSceneActivation = true;

		while(!async.isDone) {
			yield return new WaitForSeconds(0.1f);
			yield return null;
		}
	}
}
