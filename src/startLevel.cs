/*
 * Starts a chosen level from the level selection screen. After a click sound, a level above the
 * saved unlock value is refused; otherwise the level is recorded in MyGameConstants and the
 * selection screen is swapped for the shop, weapon selection, guns and controls.
 */
using UnityEngine;
using System.Collections;
public class startLevel : MonoBehaviour {

	public int levelNo;

	public GameObject weaponSelection;
	public GameObject guns;
	public GameObject controls;
	public GameObject levelSelectionScreen;
	public GameObject shopManagerHandler;
	public soundManagerGamePlay soundManager;

	public void startIt()
	{
		soundManager.playButtonClickedSound ();
		// With a saved unlock value of 4, levelNo 4 proceeds and levelNo 5 returns; with nothing
		// saved, only level 0 opens.
		if (levelNo > PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked, 0))
			return;
		shopManagerHandler.SetActive (true);
		MyGameConstants.currentLevel = levelNo;
		weaponSelection.SetActive (true);
		guns.SetActive (true);
		controls.SetActive (true);
		this.levelSelectionScreen.SetActive (false);

	}

	IEnumerator gotoLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel ("GamePlay");
	}
}
