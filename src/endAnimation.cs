/*
 * Helper for a character that moves on a splineMove path. changeToWalk starts the spline and
 * queues the sneaking clip at half speed. fadeLevel shows the criminal, spawns a fade object that
 * gets FadeAndLoadLevel2 with black and 2f, opens the objective dialogue and deactivates this
 * object.
 */
using System;
using SWS;
using UnityEngine;

public class endAnimation : MonoBehaviour
{
	public GameObject criminal;

	public GameObject levelLoadFadeObj;

	public GameObject player;

	public uiHandler uiHandlerScript;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void stopAnim()
	{
		base.gameObject.SetActive(false);
	}

	public void changeToWalk()
	{
		base.gameObject.GetComponent<splineMove>().StartMove();
		// The speed is set on the state that PlayQueued returns, so only that queued playback runs
		// at half rate.
		base.GetComponent<Animation>().PlayQueued("sneaking").speed = 0.5f;
	}

	public void changeToSneaking()
	{
		base.GetComponent<Animation>().PlayQueued("sneaking");
	}

	public void fadeLevel()
	{
		this.criminal.SetActive(true);
		Instantiate(this.levelLoadFadeObj).GetComponent<LevelLoadFade>().FadeAndLoadLevel2(Color.black, 2f, true);
		this.uiHandlerScript.objDialogue();
		this.stopAnim();
	}
}
