/*
 * Shows a prompt image while the player is inside this trigger. Clicking it, unless the game
 * handler's seen flag is set, hides the controls, criminal, hostage and prompt, changes the sound
 * and starts the cut scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LockerHandler : MonoBehaviour
{
	public GameObject lockerImage;
	public int clickCounter;
	public GameObject cutScene;
	public GameObject criminal;
	public GameObject hostage;
	public GameHandler gameHandlerScript;
	public soundManagerGamePlay soundHandler;

	void OnTriggerEnter (Collider other){
		if (other.tag.Equals ("Player")) {
			showNeckGrabImage ();
		}
	}

	void OnTriggerExit (Collider other){
		if (other.tag.Equals ("Player")) {
			// Leaving resets the click count, so a later entry starts fresh.
			clickCounter = 0;
			lockerImage.SetActive (false);
		}
	}

	public void showNeckGrabImage (){
		lockerImage.SetActive (true);
	}

	public void clickNeckGrabImage (){
		clickCounter += 1;
		if (clickCounter >= 1 && ! gameHandlerScript.seen) {
			showCutScene ();
		}
	}

	public void showCutScene()
	{
		gameHandlerScript.uiHandlerScript.hideControls ();
		criminal.SetActive (false);
		hostage.SetActive (false);
		lockerImage.SetActive (false);
		soundHandler.playGp (false);
		soundHandler.playlockerOpen ();
		cutScene.SetActive (true);
	}

}
