/*
 * Shows a tap prompt when the player enters the trigger with exactly 11 kills. The tap hides the
 * controls, pauses gp, plays the alarm sound and turns on the cut scene.
 */
using System;
using UnityEngine;

public class alarmHandler : MonoBehaviour
{
	public GameObject AlarmImage;

	public int clickCounter;

	public GameObject cutScene;

	public uiHandler uiHandlerScript;

	public GameHandler gameHandlerScript;

	public soundManagerGamePlay soundHandler;

	private void OnTriggerEnter(Collider other)
	{
		// Disabling the collider makes this fire once; entering with any other kill count leaves
		// the trigger armed.
		if (other.tag.Equals("Player") && this.gameHandlerScript.killCount == 11)
		{
			this.showAlarmImage();
			base.GetComponent<BoxCollider>().enabled = false;
		}
	}

	private void OnTriggerExit(Collider other)
	{
	}

	public void showAlarmImage()
	{
		this.uiHandlerScript.hideControls();
		this.AlarmImage.SetActive(true);
	}

	public void clickAlarmImage()
	{
		this.clickCounter++;
		// The counter starts at 0, so the first tap already opens the cut scene.
		if (this.clickCounter >= 1)
		{
			this.showCutScene();
		}
	}

	public void showCutScene()
	{
		this.gameHandlerScript.uiHandlerScript.hideControls();
		this.AlarmImage.SetActive(false);
		this.soundHandler.playGp(false);
		this.soundHandler.playActiveAlarm();
		this.cutScene.SetActive(true);
	}
}
