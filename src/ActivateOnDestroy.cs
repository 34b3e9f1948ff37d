using UnityEngine;

public class ActivateOnDestroy : MonoBehaviour {

	public GameObject ObjectToActivate;
	public GameObject ObjectToBeDestroyed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Unity's null check also matches a destroyed object, so activation follows destruction.
		if (ObjectToBeDestroyed == null) {
			
			ObjectToActivate.SetActive(true);
		}

	}
}
