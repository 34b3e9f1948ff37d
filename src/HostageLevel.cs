/*
 * Runs a hostage level: one second after start it begins the UI timer and stops the criminal's AI,
 * then counts the time down until the criminal dies or time runs out and fails the level.
 */
using UnityEngine;

public class HostageLevel : MonoBehaviour {

	public GameObject hostage;
	public GameObject criminal;
	
	public float currentLevelTime = 140;// level completion time
	
	public GameHandler			gameHandler;	// game Handler Script
	public uiHandler			uiHandlerScript; //ui handler script
	
	bool isCriminalDied;
	// Use this for initialization
	bool once=false;
	void Start () {
		once=true;
		Invoke("DisableAI", 1);
	}
	void DisableAI(){
		uiHandlerScript.timerControls();
		criminal.GetComponent<AI>().enabled = false;
		criminal.GetComponent<Animation>().Play();
	}
	// Update is called once per frame
	void Update () {
		// Counting happens only after the UI has started the timer, and stops for good once the
		// criminal dies or the time reaches zero.
		if (uiHandlerScript.startTimer && !isCriminalDied && currentLevelTime > 0) {
			currentLevelTime -= Time.deltaTime;
			gameHandler.timeText.text = gameHandler.ToMinuteSeconds (currentLevelTime);
			// The isLevelFailed check keeps the fail dialogue from showing if the level has
			// already failed.
			if (currentLevelTime <= 0 && !gameHandler.isLevelFailed) {
				gameHandler.isLevelFailed = true;
				uiHandlerScript.showLevelFailDialogueTimeUp ();
			}
		}
	}
	
	
	public void CriminalDied(){
	
		hostage.GetComponent<Animator>().SetBool("flag",true);
		criminal.GetComponent<Animation>().PlayQueued("Death_3");
		isCriminalDied = true;
		uiHandlerScript.timerOffControls();
	}
	public void HostageDied(){
		// Skips the animation when the criminal object is already destroyed.
		if(criminal){
			criminal.GetComponent<Animation>().Stop();
			criminal.GetComponent<Animation>().PlayQueued("Fire");
		}
	}
}
