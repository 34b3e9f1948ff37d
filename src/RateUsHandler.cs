/*
 * Decides at scene start whether to show the rate prompt and handles its three buttons. Each
 * button animates the dialogue away and hides it 1.5 seconds later.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour {


	public GameObject RateUsDialogue;
	public GameObject rateNowButton,laterButton,neverButton;
	public bool notAllow;
	public soundManagerGamePlay soundManager;

	void Awake(){

		if (MyGameConstants.takeToWeaponSelection == 1) {
			notAllow = true;
		}
	}
	// Use this for initialization
	void Start () {

		if (!notAllow) {
			
			if (PlayerPrefs.GetInt ("RateUs", 0) == 0) {
				
				// RateIt starts at 1 and goes up on every qualifying start. The prompt shows when
				// it is a multiple of 3: on the first start it reads 1 and stores 2, and on the
				// third it reads 3 and shows the prompt.
				if (PlayerPrefs.GetInt ("RateIt", 1) % 3 == 0) {
					soundManager.dialogueBoxSound ();
					RateUsDialogue.SetActive (true);		
				}
				PlayerPrefs.SetInt ("RateIt", PlayerPrefs.GetInt ("RateIt", 1) + 1);
			}
		}
	}

	public void RateUsClicked(){
		
		
		soundManager.playButtonClickedSound ();
		soundManager.dialogueBoxSound ();
		RateUsDialogue.GetComponent<Animation> ().Play ("rateUsDownAnim");
		rateNowButton.SetActive (false);
		// Setting RateUs to 1 here, as NeverClicked also does, stops every later prompt.
		// NotNowClicked leaves RateUs at 0.
		PlayerPrefs.SetInt ("RateUs", 1);
		if (RateUsDialogue.activeSelf) {
			Invoke ("disappearDialogue", 1.5f);
		}
		Application.OpenURL (ConsoliAds.Instance.RateUsURL());
	}

	public void NotNowClicked(){
		soundManager.playButtonClickedSound ();
		soundManager.dialogueBoxSound ();
		RateUsDialogue.GetComponent<Animation> ().Play ("rateUsDownAnim");
		laterButton.SetActive (false);
		Invoke ("disappearDialogue", 1.5f);
	}

	public void NeverClicked(){
		soundManager.playButtonClickedSound ();
		soundManager.dialogueBoxSound ();
		RateUsDialogue.GetComponent<Animation> ().Play ("rateUsDownAnim");
		neverButton.SetActive (false);
		Invoke ("disappearDialogue", 1.5f);
		PlayerPrefs.SetInt ("RateUs", 1);
	}

	public void disappearDialogue(){
		RateUsDialogue.SetActive (false);
	}
}
