/*
 * Runs one level. Awake reads the chosen level and weapon, turns on that level's extra train
 * object, places the player at the level's start and leaves only that level's child of levelObject
 * active. Escape opens the pause dialogue unless loading is showing. Failure and completion
 * reports delay their dialogues with Invoke, and completion also checks kills against the level's
 * criminal count.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class GameHandler : MonoBehaviour {

	public int[] totalCriminals;
	public int killCount;

	public int currentLevel;

	public int totalLevels;
	public GameObject levelObject;

	public bool seen;

	public bool isLevelComplete;

	public Transform playerParent;
	public GameObject playerObject;
	public GameObject fpsCamera;

	public GameObject MainCameraBlur;

	public PlayerWeapons gunHandler;

	public uiHandler uiHandlerScript;

	public Text timeText;

	public bool isLevelFailed;

	public soundManagerGamePlay soundHandler;

	public InputControl inputControlsHandler;

	public bool once;

	public GameObject train1, train2;
	public GameObject trainLevel15;

	/// <summary>
	/// The weapon is set before spawning. spawnAtStartPosition and setLevel both index
	/// levelObject's children by currentLevel, so currentLevel must be below the child count.
	/// </summary>
	void Awake()
	{
		currentLevel = MyGameConstants.currentLevel;
		setWeapon ();
		if (currentLevel == 12) {
			train1.SetActive (true);
		}
		else if (currentLevel == 13) {
			train2.SetActive (true);
		}
		else if (currentLevel == 14) {
			trainLevel15.SetActive (true);
		}
		spawnAtStartPosition ();
		setLevel ();
	}

	// Use this for initialization
	void Start () {
		uiHandlerScript.showObjectiveDialogue ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!uiHandlerScript.loading.activeSelf){
				uiHandlerScript.showPauseDialogue ();
			}
		}
	}

	/// <summary>
	/// Splits into whole minutes and leftover seconds and pads the seconds to two digits: 125.7
	/// gives 2 and 5, shown as "2 : 05".
	/// </summary>
	public string ToMinuteSeconds( float time ) {
		int minutes = (int)(time / 60);
		int seconds = (int)(time % 60);
		if (seconds >= 10) {
			return (minutes + " : " + seconds);
		} else {
			return (minutes + " : 0" + seconds);
		}
	}

	public void playStopSound()
	{
		soundHandler.playHeyStop ();
	}

	public void levelfifteenSound()
	{
		StartCoroutine ("playCriminalSoundLevel15");
	}

	/// <summary>
	/// Each voice line after the first is skipped if the level has been completed or failed during
	/// the wait.
	/// </summary>
	IEnumerator playCriminalSoundLevel15()
	{
		soundHandler.playHelpMe1 ();
		yield return new WaitForSeconds (1);
		if (!isLevelComplete && !isLevelFailed) {
			soundHandler.playIWillKillHimGunDown ();
		}
		yield return new WaitForSeconds (2);
		if (!isLevelComplete && !isLevelFailed) {
			soundHandler.playIWillKillHim ();
		}
		yield return new WaitForSeconds (2);
		if (!isLevelComplete && !isLevelFailed) {
			soundHandler.playGunDown ();
		}
	}

	/// <summary>
	/// The once flag lets only the first report through. True brings the failure dialogue after 2
	/// seconds; false brings the hostage-killed dialogue after 4.
	/// </summary>
	public void levelFailHandler(bool check)
	{
		if (!once) {
			once = true;
			if (check) {
				Invoke ("levelFailed", 2f);
			} else {
				Invoke ("hostageShot", 4f);
			}
		}
	}

	public void hostageShot()
	{
		uiHandlerScript.showHostageKilledDialogue ();
	}

	public void levelFailed()
	{
		uiHandlerScript.showLevelFailDialogue ();
	}

	public void levelCompleteHandler()
	{
		if(!isLevelFailed)
		Invoke ("levelComplete", 4f);
	}

	/// <summary>
	/// Shows completion only when killCount equals this level's entry in totalCriminals; otherwise
	/// the delayed call does nothing.
	/// </summary>
	public void levelComplete()
	{
		if (killCount == totalCriminals [currentLevel]) {
			uiHandlerScript.hideControls ();
			uiHandlerScript.showLevelCompleteDialogue ();
		}
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so at half speed the 2-second wait lasts about 4 real
	/// seconds before normal speed returns.
	/// </summary>
	IEnumerator timeScaleHandler()
	{
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (2f);
		Time.timeScale = 1f;
		uiHandlerScript.showLevelCompleteDialogue ();
	}

	/// <summary>
	/// Of the first totalLevels children, only the one at index currentLevel stays active.
	/// </summary>
	public void setLevel()
	{
		for (int i = 0; i < totalLevels; i++) {
			if (currentLevel == i) {
				levelObject.transform.GetChild (i).gameObject.SetActive (true);
			} else {
				levelObject.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Copies child 0 of the current level's object to the player and camera: its local position to
	/// the player and its rotation to the FPS camera.
	/// </summary>
	public void spawnAtStartPosition()
	{
		playerObject.transform.localPosition = new Vector3 (levelObject.transform.GetChild (currentLevel).GetChild (0).transform.localPosition.x, levelObject.transform.GetChild (currentLevel).GetChild (0).transform.localPosition.y, 
			levelObject.transform.GetChild (currentLevel).GetChild (0).transform.localPosition.z);
		fpsCamera.transform.eulerAngles = new Vector3 (levelObject.transform.GetChild (currentLevel).GetChild (0).transform.eulerAngles.x, 
			levelObject.transform.GetChild (currentLevel).GetChild (0).transform.eulerAngles.y, 
			levelObject.transform.GetChild (currentLevel).GetChild (0).transform.eulerAngles.z);
	}

	/// <summary>
	/// Same as spawnAtStartPosition but reads child 7 of the level.
	/// </summary>
	public void spawnAtDoor()
	{
		playerObject.transform.localPosition = new Vector3 (levelObject.transform.GetChild (currentLevel).GetChild (7).transform.localPosition.x, levelObject.transform.GetChild (currentLevel).GetChild (7).transform.localPosition.y, 
			levelObject.transform.GetChild (currentLevel).GetChild (7).transform.localPosition.z);
		fpsCamera.transform.eulerAngles = new Vector3 (levelObject.transform.GetChild (currentLevel).GetChild (7).transform.eulerAngles.x, 
			levelObject.transform.GetChild (currentLevel).GetChild (7).transform.eulerAngles.y, 
			levelObject.transform.GetChild (currentLevel).GetChild (7).transform.eulerAngles.z);
	}

	/// <summary>
	/// The stored gun number, defaulting to 1, sets both the first weapon and the input handler's
	/// weapon number.
	/// </summary>
	public void setWeapon()
	{
		gunHandler.firstWeapon = PlayerPrefs.GetInt (MyPlayerPrefs.gun, 1);
		inputControlsHandler.weaponNo = gunHandler.firstWeapon;
	}

	public void skipIt(){
	}
}
