/*
 * Starts a door-kick cut scene when the player enters the trigger with exactly 2 kills. The player
 * is frozen, the controls are hidden and a tap prompt appears. The tap pauses gp, plays the kick
 * sound and shows the hostages, criminal and cut scene.
 */
using System;
using UnityEngine;

public class doorOpen : MonoBehaviour
{
	public GameObject door;

	public GameObject neckImage;

	public int clickCounter;

	public GameObject cutScene;

	public GameObject criminal;

	public GameObject hostages;

	public uiHandler uiHandlerScript;

	public GameHandler gameHandlerScript;

	public soundManagerGamePlay soundHandler;

	public GameObject player;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals("Player") && this.gameHandlerScript.killCount == 2)
		{
			// isKinematic is set first so physics stops driving the body, then any leftover
			// velocity is cleared; the collider is disabled below so this runs once.
			this.player.GetComponent<Rigidbody>().isKinematic = true;
			this.player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
			this.uiHandlerScript.stopThePlayer();
			this.showNeckGrabImage();
			base.GetComponent<BoxCollider>().enabled = false;
		}
	}

	private void OnTriggerExit(Collider other)
	{
	}

	public void showNeckGrabImage()
	{
		this.uiHandlerScript.hideControls();
		this.neckImage.SetActive(true);
	}

	public void clickNeckGrabImage()
	{
		this.clickCounter++;
		// The counter starts at 0, so the first tap is enough.
		if (this.clickCounter >= 1)
		{
			this.showCutScene();
		}
	}

	public void showCutScene()
	{
		this.soundHandler.playGp(false);
		this.soundHandler.playKickDoor();
		this.neckImage.SetActive(false);
		this.hostages.SetActive(true);
		this.criminal.SetActive(true);
		this.cutScene.SetActive(true);
	}
}
