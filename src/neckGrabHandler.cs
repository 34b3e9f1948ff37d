/*
 * Shows a neck-grab prompt while the player is inside the trigger and hides it on exit. A tap
 * starts the cut scene only while GameHandler.seen is false. The cut scene hides the controls and
 * the criminal, pauses gp and plays the grab sound.
 */
using System;
using UnityEngine;

public class neckGrabHandler : MonoBehaviour
{
	public GameObject neckImage;

	public int clickCounter;

	public GameObject cutScene;

	public GameObject criminal;

	public GameHandler gameHandlerScript;

	public soundManagerGamePlay soundHandler;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals("Player"))
		{
			this.showNeckGrabImage();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag.Equals("Player"))
		{
			// The counter resets on exit, so each visit counts from zero.
			this.clickCounter = 0;
			this.neckImage.SetActive(false);
		}
	}

	public void showNeckGrabImage()
	{
		this.neckImage.SetActive(true);
	}

	public void clickNeckGrabImage()
	{
		this.clickCounter++;
		if (this.clickCounter >= 1 && !this.gameHandlerScript.seen)
		{
			this.showCutScene();
		}
	}

	public void showCutScene()
	{
		this.gameHandlerScript.uiHandlerScript.hideControls();
		this.criminal.SetActive(false);
		this.neckImage.SetActive(false);
		this.soundHandler.playGp(false);
		this.soundHandler.playNeckGrabSound();
		this.cutScene.SetActive(true);
	}
}
