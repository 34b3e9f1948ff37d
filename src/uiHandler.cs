/*
 * Runs the in-game interface: the typed objective dialogue, pause and resume, level complete and
 * fail dialogs, the store, the sound sliders and the on-screen control set. Play is frozen by
 * setting Time.timeScale near zero rather than to zero, and LetterTyping does the same when its
 * text finishes; okButtonClicked and afterResume set it back to 1. The buttonPressed flag is
 * shared between the button handlers and the timeScale coroutine, so a press during its wait
 * cancels the freeze. Progress and coins are saved to PlayerPrefs, and the next scene is chosen
 * through MyGameConstants.sceneToLoad before the loading object is switched on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class uiHandler : MonoBehaviour {
	public GameObject ObjectiveDialogue;
	public GameObject PauseDialogue;
	public GameObject SettingsDialog;
	public GameObject levelFailDialogue;
	public GameObject levelCompleteDialogue;
	public GameObject[] controls;
	public GameHandler gameHandlerScript;
	public GameObject afterResumeSheet;
	public GameObject[] afterpausetext;
	public Text levelFailText;
	public GameObject loading;
	public Text criminalCount;
	/// <summary>
	/// Set in Start when any of guns 2, 3 or 4 is owned; showControls reads it to keep or hide
	/// controls[7].
	/// </summary>
	bool shouldEnableSwitchWeaponButton;
	public bool objectiveDialogueShown = false;
	public GameObject timerImage;
	public Text objText;
	public bool buttonPressed;
	public GameObject okButton2;
	public Text coinsTextLevelComplete;
	public soundManagerGamePlay soundHandler;
	/// <summary>
	/// Indexed directly by gameHandlerScript.currentLevel in showObjective, so it covers indices 0
	/// to 14.
	/// </summary>
	string[] objectiveTexts = {
		"Get to the roof and clear the area.",
		"Make sure the towers are clear. Get rid of any resistance.",
		"Let's see if you can make it to the next building.",
		"There seems to be a serious mess in building 4, go clear it.",
		"The rooftops are buzzing with gangsters. Make a way for yourself.",
		"Eliminate the terrorists from the streets.",
		"More terrorists have intruded the city. Show them the real boss.",
		"Clear the occupied area from the bad guys.",
		"The life of hostages depends upon you. Go save them all.",
		"Find an alternate way to enter the Subway terminal. ",
		"Subways station seems to be occupied. Eliminate everyone there.",
		"Take control of the terminal station.",
		"Take over the train compartment. You've got company.",
		"There's resistance in the train. Neutralize the situation.",
		"There seems to be a menace. Clear all the compartments. Find the health packs if you need health."
	};
	public bool noReload;
	public GameObject storeDialogue;
	public bool startTimer;
	public Slider musicSlider, soundSlider;

    // Use this for initialization
    void Start () {
		// Time.timeScale is global and outlives scene loads, so a scene entered from a frozen
		// dialog would otherwise start frozen.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt(MyPlayerPrefs.noReload,0) == 1)
		{
			noReload = true;
		}
		// The sliders are filled from the sound manager's stored values so they open at the
		// current volumes.
		musicSlider.value = soundHandler.musicValue;
		soundSlider.value = soundHandler.soundValue;
		if (PlayerPrefs.GetInt (MyPlayerPrefs.gun2, 0) == 1 || PlayerPrefs.GetInt (MyPlayerPrefs.gun3, 0) == 1 || PlayerPrefs.GetInt (MyPlayerPrefs.gun4, 0) == 1) {
			shouldEnableSwitchWeaponButton = true;
		}
	}
	

	// Update is called once per frame
	void Update () {
		criminalUpdate ();
	}

	public void MusicSliderValueChanged()
	{
		soundHandler.musicValueChanged (musicSlider.value);
	}
	public void SoundSliderValueChanged()
	{
		soundHandler.soundValueChanged (soundSlider.value);
	}
	public void stopThePlayer()
	{
		// Sets the flag on the SimpleJoystick held by controls[0]; hideControls calls this before
		// deactivating that object.
		controls [0].GetComponent<CnControls.SimpleJoystick> ().joystickUp = true;
	}
	public void playCutSceneSound()
	{
		soundHandler.playCutScene1 (true);
	}
	public void showControls()
	{
		// Every control is turned on first, then the exceptions below are turned off again, so the
		// order of these steps matters.
		for (int i = 0; i < controls.Length; i++) {
			controls [i].SetActive (true);
		}
		if (noReload)
			controls [2].SetActive (false);
		if(!shouldEnableSwitchWeaponButton)
			controls [7].SetActive (false);
		// Joystick mode hides controls[9] and controls[10]; the other mode hides the joystick in
		// controls[0].
		if (MyGameConstants.isJoystick)
		{
			controls [9].SetActive (false);
			controls [10].SetActive (false);
		} 
		else
			controls [0].SetActive (false);
	}

	public void hideControls()
	{
		stopThePlayer ();
		// Clears held fire as well, so input held when a dialog opens does not carry on behind it.
		gameHandlerScript.playerObject.GetComponent<InputControl>().fireHold = false;
		for(int i=0;i<controls.Length;i++)
		{
			controls[i].SetActive (false);
		}
	}

	public void showObjectiveDialogue()
	{
		Invoke ("showObjective", 2f);
	}
	public void showObjective()
	{
	 // The flag is never reset in this class, so the objective appears at most once per scene even
	 // if both showObjectiveDialogue and objDialogue schedule it.
	 if(!objectiveDialogueShown)
		{
			objectiveDialogueShown = true;
		hideControls();
		soundHandler.dialogueBoxSound();
		ObjectiveDialogue.SetActive(true);
		objText.GetComponent<LetterTyping>().startPrinting(objectiveTexts[gameHandlerScript.currentLevel]);
		}
		
	}

	/// <summary>
	/// A near-zero time scale freezes play but still lets the dialog animate. Only a button press
	/// during the three second wait keeps time running; an earlier one is forgotten.
	/// </summary>
	IEnumerator timeScale()
	{
		buttonPressed = false;
		yield return new WaitForSeconds(3f);
		if (!buttonPressed)
			Time.timeScale = 0.00001f;
		else
			buttonPressed = false;
	}

	public void showPauseDialogue()
	{
		soundHandler.playButtonClickedSound();
		soundHandler.playGp(false);
		hideControls();
		PauseDialogue.SetActive(true);
		ConsoliGSSUtills.showAd (3);
		// WaitForSeconds and Invoke run on scaled time, so at this scale a 1 second delay lasts
		// about a day of real time.
		Time.timeScale = 0.00001f;
	}

	public void showLevelCompleteDialogue()
	{
		soundHandler.playGp(false);
		soundHandler.playLevelComplete ();
		// Replaying an older level leaves the value alone; finishing level 3 with a saved value of
		// 3 raises it to 4.
		if (MyGameConstants.currentLevel >= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked, 0)) {
			PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, MyGameConstants.currentLevel + 1);
		}
		int tempCoins =PlayerPrefs.GetInt (MyPlayerPrefs.coins,0);
		// The award stops once the balance is above 10000. At 10001 the coins stay the same, and
		// the counter has nothing to count.
		if (tempCoins <= 10000) {
			PlayerPrefs.SetInt (MyPlayerPrefs.coins, tempCoins + 150);
		}
		PlayerPrefs.Save ();

		hideControls ();
		levelCompleteDialogue.SetActive (true);
		StartCoroutine (DisplayIncrementingCoins (tempCoins));
		Invoke ("DisplayADAndLogEventLevelComplete", 1.5f);
		StartCoroutine ("timeScale");
	}

	/// <summary>
	/// Counts from the old balance up to the saved one. The new balance is read from PlayerPrefs,
	/// which was written just before this coroutine starts.
	/// </summary>
	IEnumerator DisplayIncrementingCoins(int coinsBefore)
	{
		int exactCoins = PlayerPrefs.GetInt (MyPlayerPrefs.coins,0);
		int calculatedCoins = coinsBefore;
		coinsTextLevelComplete.text = calculatedCoins.ToString ();
		yield return new WaitForSeconds (1);
		// 150 coins are 10 steps of 15, so 9000 becomes 9150 after ten ticks, ending at about 2
		// seconds, before the timeScale coroutine can freeze play at 3 seconds.
		while (calculatedCoins < exactCoins) {
			calculatedCoins += 15;
			coinsTextLevelComplete.text = calculatedCoins.ToString ();
			soundHandler.playCoinsIncrementSoundLevelComplete ();
			yield return new WaitForSeconds (0.1f);
		}

	}

	void DisplayADAndLogEventLevelComplete()
	{
		ConsoliGSSUtills.logScreen ("Level " + (gameHandlerScript.currentLevel + 1) + " completed");
		ConsoliGSSUtills.showAd (2);
	}
	public void showLevelFailDialogueTimeUp()
	{
		soundHandler.playGp(false);
		soundHandler.playLevelFail ();
		hideControls ();
		levelFailText.text = "You were supposed to rescue hostage in given time" ;
		levelFailDialogue.SetActive (true);
		Invoke ("DisplayADAndLogEventLevelFail", 1.5f);
		StartCoroutine ("timeScale");
	}
	public void showLevelFailDialogue()
	{
		soundHandler.playGp(false);
		soundHandler.playLevelFail ();
		hideControls ();
		levelFailText.text = "You lost your health. Want to try again?" ;
		levelFailDialogue.SetActive (true);
		Invoke ("DisplayADAndLogEventLevelFail", 1.5f);
		StartCoroutine ("timeScale");
	}
	void DisplayADAndLogEventLevelFail()
	{
		Debug.Log ("DisplayADAndLogEventLevelFail ()");
		ConsoliGSSUtills.logScreen ("Level " + (gameHandlerScript.currentLevel + 1) + " failed");
		ConsoliGSSUtills.showAd (2);
	}
	public void showHostageKilledDialogue()
	{
		hideControls ();
		levelFailText.text = "Oh shoot! You killed an innocent man.";
		levelFailDialogue.SetActive (true);
		Invoke ("DisplayADAndLogEventLevelFail", 1.5f);
		StartCoroutine ("timeScale");


	}
	public void showokButton()
	{
		okButton2.SetActive (true);
	}
	/// <summary>
	/// Undoes the freeze set when LetterTyping finishes, brings back the controls and raises
	/// startTimer.
	/// </summary>
	public void okButtonClicked()
	{
		soundHandler.playButtonClickedSound();
		soundHandler.dialogueBoxSound();
		soundHandler.playGp(true);
		// Also cancels a timeScale coroutine still in its wait.
		buttonPressed = true;
		ObjectiveDialogue.SetActive(false);
		showControls();
		Time.timeScale = 1f;
		startTimer = true;
	}
	public void playLevelNineSound()
	{
		soundHandler.playGrabTheCash ();
	}
	public void SettingsButtonClicked()
	{
		soundHandler.playButtonClickedSound();
		SettingsDialog.SetActive (true);
	}

	public void resumeButtonClicked()
	{
		soundHandler.playButtonClickedSound();
		buttonPressed = true;
		PauseDialogue.SetActive(false);
		afterResumeSheet.SetActive (true);
		StartCoroutine (afterResume ());
	}
	IEnumerator afterResume()
	{
		// The pause left timeScale near 0.00001, so each 0.00001 second wait lasts about one real
		// second, showing the three texts for about a second each.
		for (int i = 0; i < 3; i++) {
			afterpausetext [i].GetComponent<Text>().enabled = true;
			yield return new WaitForSeconds (0.00001f);
			afterpausetext [i].GetComponent<Text>().enabled = false;
			

		}
		afterResumeSheet.SetActive (false);
		showControls();
		Time.timeScale = 1f;
		soundHandler.playGp (true);
	}

	public void restartButtonClicked()
	{
		soundHandler.playButtonClickedSound ();
		// Setting buttonPressed here and in the home and next buttons stops a pending timeScale
		// coroutine from freezing play after the choice.
		buttonPressed = true;
		Time.timeScale = 1;
		MyGameConstants.sceneToLoad = 2; //2 is game scene
		loading.SetActive (true);

	}
	public void homeButtonClicked()
	{
		soundHandler.playButtonClickedSound ();
		buttonPressed = true;
		Time.timeScale = 1;
		ConsoliGSSUtills.showAd (1);
		MyGameConstants.sceneToLoad = 1;//main menu
		loading.SetActive (true);
		
	}
	public void nextButtonClicked()
	{
		buttonPressed = true;
		soundHandler.playButtonClickedSound ();
		// From the last level the game scene is loaded again without changing the level; otherwise
		// the next level is stored and the main menu opens at weapon selection.
		if (gameHandlerScript.currentLevel == gameHandlerScript.totalLevels-1) { //last level
			MyGameConstants.sceneToLoad = 2; //game scene
		} else {
			MyGameConstants.currentLevel = gameHandlerScript.currentLevel +1;
			MyGameConstants.takeToWeaponSelection = 1;
			MyGameConstants.sceneToLoad = 1;//main menu
		}
		loading.SetActive (true);
	}
	public void objDialogue()
	{
		soundHandler.playCutScene1 (false);
		Invoke ("showObjective", 1.5f);
	}

	public void criminalUpdate()
	{
		// From level 16 on, the shown target is one less than the stored total, so a total of 12
		// shows as x/11.
		if(gameHandlerScript.currentLevel < 16)
		criminalCount.text = gameHandlerScript.killCount.ToString () +"/"+ gameHandlerScript.totalCriminals[MyGameConstants.currentLevel].ToString (); 
		else
			criminalCount.text = gameHandlerScript.killCount.ToString () +"/"+ (gameHandlerScript.totalCriminals[MyGameConstants.currentLevel]-1).ToString (); 

	}
	public void timerControls ()
	{
		// The timer image takes the place of controls[4]; timerOffControls reverses the swap.
		controls [4].SetActive (false);
		timerImage.SetActive (true);
	}

	public void timerOffControls()
	{
		controls [4].SetActive (true);
		timerImage.SetActive (false);
	}
	public void storeButtonUp ()
	{
		soundHandler.playButtonClickedSound ();
		soundHandler.dialogueBoxSound ();
		storeDialogue.SetActive (true);
	}
	public void crossClicked2 ()
	{
		soundHandler.playButtonClickedSound ();
		soundHandler.dialogueBoxSound ();
		storeDialogue.GetComponent<Animation>().Play ("storeDialogueGone");
		// Invoke counts scaled time, so the dialog stays active for 1.5 seconds of game time while
		// the closing animation plays.
		Invoke ("hideStoreDialogue", 1.5f);
	}
	public void hideStoreDialogue ()
	{
		storeDialogue.SetActive (false);
	}
}
