/*
 * Runs the main menu: music, entry to level selection, the store, settings and about dialogues,
 * external links, a delayed banner and an exit ad on Escape. When
 * MyGameConstants.takeToWeaponSelection is 1, Awake opens the weapon-selection screens with
 * selection music instead of the menu. Start then resets the flag to 0, so the next visit opens
 * the normal menu. mmAnimHandler forwards its calls to playButtonAnim and otherMmAnims: Play
 * appears first but stays non-interactable until the other buttons appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenuHandler : MonoBehaviour
{
	public GameObject playButton;

	public GameObject aboutUsbutton;

	public GameObject settingsButton;

	public GameObject storeButton;

	public GameObject levelSelection;

	public GameObject mainMenu;

	public GameObject aboutUsDialogue;

	public soundManagerGamePlay soundManager;

	public GameObject settingsDialogue;

	public GameObject storeDialogue;

	public GameObject guns;

	public GameObject gunSelection;

	public GameObject gunSelection2;

	public GameObject shopManager;

	/// <summary>
	/// Set right after an exit ad is requested. It blocks further requests while Escape is held
	/// across frames, until EnableExitAd clears it one second later.
	/// </summary>
	public bool once;

	private void Awake()
	{
		if (MyGameConstants.takeToWeaponSelection == 1)
		{
			this.soundManager.PlaySelectionScreenMusic();
			this.shopManager.SetActive(true);
			this.guns.SetActive(true);
			this.gunSelection.SetActive(true);
			this.gunSelection2.SetActive(true);
			this.mainMenu.SetActive(false);
		}
	}

	private void Start()
	{
		// Time.timeScale carries over across scene loads, so any value left from elsewhere is
		// reset to 1 here.
		Time.timeScale = 1f;
		base.Invoke("ShowBanner", 5f);
		if (MyGameConstants.takeToWeaponSelection != 1)
		{
			this.soundManager.PlayMainMenuMusic();
			this.soundManager.PlayMainMenuMusic();
		}
		else
		{
			MyGameConstants.takeToWeaponSelection = 0;
		}
	}

	private void ShowBanner()
	{
		ConsoliGSSUtills.showBanner();
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.Escape) && !this.once && this.mainMenu.activeSelf)
		{
			this.once = true;
			ConsoliGSSUtills.showExitAd();
			base.Invoke("EnableExitAd", 1f);
		}
	}

	private void EnableExitAd()
	{
		this.once = false;
	}

	public void playButtonClicked()
	{
		Time.timeScale = 1f;
		this.soundManager.playButtonClickedSound();
		this.soundManager.StopMainMenuMusic();
		this.soundManager.PlaySelectionScreenMusic();
		this.levelSelection.SetActive(true);
		this.mainMenu.SetActive(false);
	}

	public void storeButtonUp()
	{
		this.soundManager.playButtonClickedSound();
		this.soundManager.dialogueBoxSound();
		this.storeDialogue.SetActive(true);
	}

	public void crossClicked2()
	{
		this.soundManager.playButtonClickedSound();
		this.soundManager.dialogueBoxSound();
		this.storeDialogue.GetComponent<Animation>().Play("storeDialogueGone");
		// The 1.5 s delay lets storeDialogueGone play before the object is deactivated; Invoke
		// runs on scaled time, which Start keeps at 1.
		base.Invoke("hideStoreDialogue", 1.5f);
	}

	public void hideStoreDialogue()
	{
		this.storeDialogue.SetActive(false);
	}

	public void playButtonAnim()
	{
		this.playButton.GetComponent<Button>().interactable = false;
		this.playButton.SetActive(true);
	}

	public void otherMmAnims()
	{
		this.aboutUsbutton.SetActive(true);
		this.settingsButton.SetActive(true);
		this.storeButton.SetActive(true);
		this.playButton.GetComponent<Button>().interactable = true;
	}

	public void moreAppsButton()
	{
		this.soundManager.playButtonClickedSound();
		// The URL is fetched from ConsoliAds at click time.
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
	}

	public void showSettingDialogue()
	{
		this.soundManager.playButtonClickedSound();
		this.soundManager.dialogueBoxSound();
		this.settingsDialogue.SetActive(true);
	}

	public void fb()
	{
		this.soundManager.playButtonClickedSound();
		Application.OpenURL("https://social.example/facebook-page");
	}

	public void yt()
	{
		this.soundManager.playButtonClickedSound();
		Application.OpenURL("https://social.example/youtube-channel");
	}

	public void gplus()
	{
		this.soundManager.playButtonClickedSound();
		Application.OpenURL("https://social.example/googleplus-channel");
	}

	public void tw()
	{
		this.soundManager.playButtonClickedSound();
		Application.OpenURL("https://social.example/googleplus-channel");
	}

	public void backToMmClicked()
	{
		this.soundManager.playButtonClickedSound();
		this.aboutUsDialogue.SetActive(false);
	}

	public void showAboutUsDialogue()
	{
		Time.timeScale = 1f;
		this.soundManager.playButtonClickedSound();
		this.aboutUsDialogue.SetActive(true);
	}
}
