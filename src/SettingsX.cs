/*
 * Runs a settings panel. On start it copies the sound manager's music and effects levels into the
 * sliders and restores the saved control scheme from PlayerPrefs, which sets the shared joystick
 * flag and the two highlight images. Each button handler plays a click sound, then updates the
 * flag, the images and the saved choice together so they stay in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsX : MonoBehaviour {
	public GameObject settingsDialogue;
	public Image joystickImage;
	public Image buttonsImage;
	public Slider musicSlider;
	public Slider soundSlider;

	public soundManagerGamePlay soundManager;

	// Use this for initialization
	void Start () {
		musicSlider.value = soundManager.musicValue;
		soundSlider.value = soundManager.soundValue;

		// A missing key reads as 0, so a first launch starts with buttons, and any nonzero stored
		// value selects the joystick.
		if(PlayerPrefs.GetInt(MyPlayerPrefs.controlsSelected, 0) == 0) // if 0 means Buttons is selected
		{
			joystickImage.enabled = false;
			buttonsImage.enabled = true;

			MyGameConstants.isJoystick = false;
		}
		else // if 1 this means ContillerStick is selected
		{
			joystickImage.enabled = true;
			buttonsImage.enabled = false;

			MyGameConstants.isJoystick = true;
		}
	}

	public void CrossButtonClicked()
	{
		soundManager.playButtonClickedSound ();
		
		// When sceneToLoad is 1, the dialogue plays its exit animation and is deactivated 1.5
		// seconds later; otherwise this object hides at once.
		if (MyGameConstants.sceneToLoad == 1) {
			soundManager.dialogueBoxSound ();
			settingsDialogue.GetComponent<Animation> ().Play ("settingGoneAnim");
			Invoke ("HideSettingDialogue", 1.5f);
		}
		else
			gameObject.SetActive (false);
	}

	public void HideSettingDialogue()
	{
		settingsDialogue.SetActive (false);
	}

	public void RateUsClicked()
	{
		soundManager.playButtonClickedSound ();
		PlayerPrefs.SetInt ("RateUs", 1);
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	public void MusicSliderValueChanged()
	{
		soundManager.musicValueChanged (musicSlider.value);
	}

	public void SoundSliderValueChanged()
	{
		soundManager.soundValueChanged (soundSlider.value);
	}

	public void JoystickButtonClicked()
	{
		soundManager.playButtonClickedSound ();

		MyGameConstants.isJoystick = true;
		joystickImage.enabled = true;
		buttonsImage.enabled = false;

		// Controllestick isselected
		PlayerPrefs.SetInt (MyPlayerPrefs.controlsSelected, 1);
	}

	public void ButtonsButtonClicked()
	{
		soundManager.playButtonClickedSound ();

		MyGameConstants.isJoystick = false;
		buttonsImage.enabled = true;
		joystickImage.enabled = false;

		// Buttons isselected
		PlayerPrefs.SetInt (MyPlayerPrefs.controlsSelected, 0);
	}
}
