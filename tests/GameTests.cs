/*
 * Drives the game's scenes with the text lines a player would type, then checks active objects,
 * component state, saved prefs and console output. Each test runs Example.Run on each line; "wait
 * N" advances time and "key", "enter", "stay" and "Object method" lines act on named scene
 * objects. The constructor resets the shared static state before every test: the console writer,
 * PlayerPrefs, the game constants and the time scale. Play loads a scene, advances two frames and
 * runs lines, and Level and Shop add the lines that get past the objective or into the gun shop.
 * Printed counts accumulate over every scene loaded within one test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test drives the scenes that the example registers with the lines a player would type.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Purchase ids are this prefix plus an item name; the same full id appears in the "not paid"
	/// lines and is passed to PurchaseSuccessful.
	/// </summary>
	const string product = "com.vg.police.secret.agent.crime.gang.";
	/// <summary>
	/// xUnit builds a new instance per test, so each test gets its own writer and Printed sees only
	/// that test's output.
	/// </summary>
	StringWriter printed = new StringWriter ();

	/// <summary>
	/// Runs once, before the first test instance, so every test shares one registration.
	/// </summary>
	static GameTests ()
	{
		Example.Register ();
	}

	public GameTests ()
	{
		// Console output goes to this test's writer, which is how printed ads, sounds, logs and
		// addresses become checkable.
		System.Console.SetOut (printed);
		// Pref and GetFloat then read 0 for anything a test did not set, so coins, unlocks and the
		// RateIt counter start from zero.
		PlayerPrefs.DeleteAll ();
		// The chained assignment zeroes all three constants; tests that need another level or
		// scene set it after the constructor.
		MyGameConstants.currentLevel = MyGameConstants.takeToWeaponSelection = MyGameConstants.sceneToLoad = 0;
		MyGameConstants.isJoystick = false;
		// Pause, fail and objective tests leave the time scale near zero, so later scenes would
		// otherwise start frozen.
		Time.timeScale = 1;
	}

	/// <summary>
	/// Two engine frames pass between the load and the first line, and tests that assert right
	/// after Play see the state reached by then.
	/// </summary>
	void Play (string scene, params string[] lines)
	{
		Application.LoadLevel (scene);
		Engine.Frame ();
		Engine.Frame ();
		Run (lines);
	}

	// GamePlay on the level, with the objective typed out and answered.
	void Level (int level, params string[] lines)
	{
		// The level index is read by the scene on load, so it must be set before Play; "wait 8"
		// lets the objective finish typing (it is done by 7.5 seconds in
		// LevelStartsAtItsPointAndTypesItsObjective) and OK restores the time scale.
		MyGameConstants.currentLevel = level;
		Play ("GamePlay", new [] { "wait 8", "ui okButtonClicked" }.Concat (lines).ToArray ());
	}

	void Shop (params string[] lines)
	{
		// Level 1 opens with no unlocks saved, so this route reaches the shop after any reset.
		Play ("MainMenu", new [] { "mainMenu playButtonClicked", "level1 startIt" }.Concat (lines).ToArray ());
	}

	static void Run (params string[] lines)
	{
		foreach (var line in lines)
			Example.Run (line);
	}

	/// <summary>
	/// Searches Engine.objects by name and takes the first match; LINQ First throws if no object
	/// has that name.
	/// </summary>
	static T Get<T> (string name) where T : Component
	{
		return Engine.objects.First (o => o.name == name).GetComponent<T> ();
	}

	/// <summary>
	/// Unity's GameObject.Find returns only active objects, so Shown means present and active, and
	/// Hidden passes for inactive or absent objects alike.
	/// </summary>
	static void Shown (params string[] names)
	{
		Assert.All (names, n => Assert.NotNull (GameObject.Find (n)));
	}

	static void Hidden (params string[] names)
	{
		Assert.All (names, n => Assert.Null (GameObject.Find (n)));
	}

	int Printed (string text)
	{
		// Escaping makes dots and parentheses literal, and the count is of non-overlapping matches
		// in all output since the constructor.
		return Regex.Matches (printed.ToString (), Regex.Escape (text)).Count;
	}

	static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key, 0);
	}

	[Fact]
	public void SplashPlaysTheMovieThenLoadsTheMenu ()
	{
		Play ("Splash");
		// The movie plays once and the menu follows without any typed line.
		Assert.Equal (1, Printed ("movie Vital.mp4"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingOpensTheSceneToLoad ()
	{
		Play ("MainMenu");
		// Value 2 is expected to open GamePlay once the loading object becomes active.
		MyGameConstants.sceneToLoad = 2;
		Get<LaunchScene> ("loading").gameObject.SetActive (true);
		Run ("wait 0.1");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void MenuIntroShowsItsButtonsOnItsAnimationEvents ()
	{
		// Before playOtherAnims only the play button is up, and it cannot be pressed yet.
		Play ("MainMenu", "mmAnim playAnim");
		Shown ("playButton");
		Hidden ("aboutUsButton", "settingsButton", "storeButton");
		Assert.False (Get<Button> ("playButton").interactable);
		Run ("mmAnim playOtherAnims", "wait 5");
		Shown ("aboutUsButton", "settingsButton", "storeButton");
		Assert.True (Get<Button> ("playButton").interactable);
		Assert.True (Get<AudioSource> ("MainMenuMusic").isPlaying);
		// The banner ad is requested once during the intro.
		Assert.Equal (1, Printed ("ad banner"));
	}

	[Fact]
	public void EscapeShowsTheExitAdAtMostOnceASecondOnTheMenuOnly ()
	{
		// Two presses with no wait between them give one exit ad; a second ad needs at least one
		// second to pass.
		Play ("MainMenu", "key Escape", "key Escape");
		Assert.Equal (1, Printed ("ad exit"));
		Run ("wait 1", "key Escape");
		Assert.Equal (2, Printed ("ad exit"));
		// Once the play button leaves the menu panel, Escape shows no exit ad.
		Run ("wait 1", "mainMenu playButtonClicked", "key Escape");
		Assert.Equal (2, Printed ("ad exit"));
	}

	[Fact]
	public void AboutUsOpensAndCloses ()
	{
		Play ("MainMenu", "mainMenu showAboutUsDialogue");
		Shown ("aboutUsDialogue");
		Run ("mainMenu backToMmClicked");
		Hidden ("aboutUsDialogue");
	}

	[Fact]
	public void LinksOpenTheirAddresses ()
	{
		// The last two link lines are expected to open the same address, so that address is
		// counted twice.
		Play ("MainMenu", "mainMenu fb", "mainMenu yt", "mainMenu gplus", "mainMenu tw", "mainMenu moreAppsButton");
		Assert.Equal (1, Printed ("address https://social.example/facebook-page"));
		Assert.Equal (1, Printed ("address https://social.example/youtube-channel"));
		Assert.Equal (2, Printed ("address https://social.example/googleplus-channel"));
		Assert.Equal (1, Printed ("address " + ConsoliAds.Instance.MoreFunURL ()));
	}

	[Fact]
	public void RateUsShowsOnEveryThirdVisitUntilRated ()
	{
		// The first two visits only count, and the third shows the prompt.
		Play ("MainMenu");
		Play ("MainMenu");
		Hidden ("rateUsDialogue");
		Play ("MainMenu");
		Shown ("rateUsDialogue");
		// Rating opens the rate address, and "wait 1.6" lets the dialogue close before it is
		// checked.
		Run ("rateUs RateUsClicked", "wait 1.6");
		Hidden ("rateUsDialogue");
		Assert.Equal (1, Printed ("address " + ConsoliAds.Instance.RateUsURL ()));
		// Three more visits would reach the next multiple of three, yet no prompt returns after
		// rating.
		for (int i = 0; i < 3; i++)
			Play ("MainMenu");
		Hidden ("rateUsDialogue");
	}

	[Fact]
	public void RateUsLaterKeepsCountingAndNeverStopsIt ()
	{
		// Presetting RateIt puts the next visit on a prompt. Not now only dismisses it, while
		// Never keeps a later count of 9 from prompting.
		PlayerPrefs.SetInt ("RateIt", 3);
		Play ("MainMenu", "rateUs NotNowClicked", "wait 1.6");
		Hidden ("rateUsDialogue");
		PlayerPrefs.SetInt ("RateIt", 6);
		Play ("MainMenu", "rateUs NeverClicked", "wait 1.6");
		Hidden ("rateUsDialogue");
		PlayerPrefs.SetInt ("RateIt", 9);
		Play ("MainMenu");
		Hidden ("rateUsDialogue");
	}

	[Fact]
	public void SettingsSaveVolumesAndControls ()
	{
		// Set to 1 so the saved state can be checked with the MainMenu scene still loaded after
		// the settings close.
		MyGameConstants.sceneToLoad = 1;
		// Sliders take a value line and then the changed handler, which stores the value and
		// applies music at once; the joystick button saves 1 in the controls pref.
		Play ("MainMenu", "mainMenu showSettingDialogue", "musicSlider value 0.2", "settingsDialogue MusicSliderValueChanged",
			"soundSlider value 0.5", "settingsDialogue SoundSliderValueChanged", "settingsDialogue JoystickButtonClicked",
			"settingsDialogue RateUsClicked", "settingsDialogue CrossButtonClicked", "wait 1.6");
		Hidden ("settingsDialogue");
		Assert.Equal (0.2f, PlayerPrefs.GetFloat (MyPlayerPrefs.musicValue, 0));
		Assert.Equal (0.2f, Get<AudioSource> ("MainMenuMusic").volume);
		Assert.Equal (0.5f, PlayerPrefs.GetFloat (MyPlayerPrefs.fxValue, 0));
		Assert.Equal (1, Pref (MyPlayerPrefs.controlsSelected));
		Assert.True (MyGameConstants.isJoystick);
		Assert.Equal (1, Printed ("address " + ConsoliAds.Instance.RateUsURL ()));
	}

	[Fact]
	public void SettingsRestoreTheSavedControls ()
	{
		// A saved 1 means joystick, and the settings dialogue restores it on opening with the
		// buttons image turned off.
		PlayerPrefs.SetInt (MyPlayerPrefs.controlsSelected, 1);
		Play ("MainMenu", "mainMenu showSettingDialogue");
		Assert.True (MyGameConstants.isJoystick);
		Assert.False (Get<Image> ("buttonsImage").enabled);
		// Choosing buttons saves 0 and clears isJoystick.
		Run ("settingsDialogue ButtonsButtonClicked");
		Assert.False (MyGameConstants.isJoystick);
		Assert.Equal (0, Pref (MyPlayerPrefs.controlsSelected));
	}

	[Fact]
	public void StoreAsksUnpaidAndChangesNothingInTheMenuAndInALevel ()
	{
		// Without payment the store prints a "not paid" line for the item, keeps both buttons and
		// saves neither pref.
		Play ("MainMenu", "mainMenu storeButtonUp", "storeDialogue RemoveAdsButtonUp remove_ads", "storeDialogue noReloadButtonUp no_reload");
		Assert.Equal (1, Printed ("purchase " + product + "remove_ads not paid"));
		Shown ("removeAdsButton", "noReloadButton");
		Assert.Equal (0, Pref (MyPlayerPrefs.removeAds) + Pref (MyPlayerPrefs.noReload));
		Run ("mainMenu crossClicked2", "wait 1.6");
		Hidden ("storeDialogue");
		// The same store dialogue opens from the level UI and closes the same way.
		Play ("GamePlay", "ui storeButtonUp");
		Shown ("storeDialogue");
		Run ("ui crossClicked2", "wait 1.6");
		Hidden ("storeDialogue");
	}

	[Fact]
	public void PaidStoreItemsAreRecordedAndRemovingAdsStopsThem ()
	{
		Play ("MainMenu", "mainMenu storeButtonUp");
		var store = Get<StoreScript> ("storeDialogue");
		// Called on the component directly because typed lines cannot reach PurchaseSuccessful, as
		// TypedLinesReachNoPurchaseAndNoPrivateMember shows.
		store.PurchaseSuccessful (product + "double_health");
		store.PurchaseSuccessful (product + "remove_ads");
		Hidden ("doubleHealthButton", "removeAdsButton");
		Assert.Equal (1, Pref (MyPlayerPrefs.doubleHealth));
		// After remove_ads, neither the exit ad nor the banner is requested, even across five
		// seconds of the intro.
		Run ("key Escape", "wait 5");
		Assert.Equal (0, Printed ("ad exit") + Printed ("ad banner"));
		// Bought items stay hidden after a reload because they are read back from prefs; unbought
		// ones stay shown.
		Play ("MainMenu", "mainMenu storeButtonUp");
		Hidden ("doubleHealthButton", "removeAdsButton");
		Shown ("noReloadButton", "unlimitedHealthButton");
	}

	[Fact]
	public void LevelSelectionShowsLocksAndBackReloadsTheMenu ()
	{
		// A saved 3 should leave four levels open, indexes 0 to 3, so 15 - 4 = 11 levels keep
		// their first child active.
		PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, 3);
		Play ("MainMenu", "mainMenu playButtonClicked");
		Hidden ("menuPanel");
		Assert.True (Get<AudioSource> ("SelectionScreenMusic").isPlaying);
		var levels = Get<Transform> ("levels");
		Assert.Equal (11, Enumerable.Range (0, 15).Count (i => levels.GetChild (i).GetChild (0).gameObject.activeSelf));
		Assert.False (levels.GetChild (3).GetChild (0).gameObject.activeSelf);
		Run ("levelSelection backButtonPressed");
		// Back from level selection prints one "ad 1" and brings the menu panel back.
		Assert.Equal (1, Printed ("ad 1"));
		Shown ("menuPanel");
	}

	[Fact]
	public void UnlockAllLevelsOpensThemOnlyWhenPaid ()
	{
		Play ("MainMenu", "mainMenu playButtonClicked", "levelSelection unloackAllUp");
		Assert.Equal (1, Printed ("purchase " + product + "unlock_all_levels not paid"));
		// An unpaid purchase leaves the unlock button and the lock in place.
		Shown ("unlockAllLevels", "lock");
		Get<levelSelectionHandler> ("levelSelection").PurchaseSuccessful (product + "unlock_all_levels");
		Hidden ("unlockAllLevels", "lock");
		Run ("level15 startIt");
		// Levels are zero based in currentLevel, so level15 sets 14.
		Assert.Equal (14, MyGameConstants.currentLevel);
	}

	[Fact]
	public void UnlockAllLevelsStaysHiddenOnceAllAreOpen ()
	{
		// With all 15 unlocked the unlock-all button never appears.
		PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, 15);
		Play ("MainMenu", "mainMenu playButtonClicked");
		Hidden ("unlockAllLevels");
	}

	[Fact]
	public void StartingALevelOpensTheShopUnlessItIsLocked ()
	{
		Play ("MainMenu", "mainMenu playButtonClicked");
		// With no unlocks, level 2 is locked, so the screen stays and the shop does not open.
		Run ("level2 startIt");
		Shown ("levelSelection");
		Hidden ("shopManager");
		Run ("level1 startIt");
		Shown ("shopManager", "gunSelection", "guns", "gunSelection2");
		Hidden ("levelSelection");
	}

	[Fact]
	public void ShopBrowsesTheFourGuns ()
	{
		// The shop cycles m1911, shotGun, mp5 and ak47. The first is owned and selectable with no
		// previous button, and the last has no next button.
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, 300);
		Shop ();
		Assert.Equal ("300", Get<Text> ("coins").text);
		Shown ("m1911", "selectButton");
		Hidden ("buyButton", "cost", "previousButton");
		Run ("shopManager NextClicked");
		Shown ("shotGun", "shotGun_Data", "buyButton");
		Hidden ("m1911", "m1911_Data", "selectButton");
		// The shotgun costs 500 and mp5 costs 1000, as shown in costText.
		Assert.Equal ("500", Get<Text> ("costText").text);
		Run ("shopManager NextClicked", "shopManager NextClicked");
		Shown ("ak47");
		Hidden ("nextButton", "mp5");
		Run ("shopManager PreviousClicked");
		Shown ("mp5", "nextButton");
		Assert.Equal ("1000", Get<Text> ("costText").text);
	}

	[Fact]
	public void BuyingWithEnoughCoinsOwnsTheGun ()
	{
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, 600);
		// Buying the second gun takes 600 - 500 = 100 coins and saves gun2 as 1, and the coins
		// label updates at once.
		Shop ("shopManager NextClicked", "shopManager BuyClicked", "shopManager BuyYesClicked");
		Assert.Equal (1, Pref (MyPlayerPrefs.gun2));
		Assert.Equal (100, Pref (MyPlayerPrefs.coins));
		Assert.Equal ("100", Get<Text> ("coins").text);
		Shown ("gunPurchasedDialogue", "selectButton");
		// "wait 1.1" lets the purchased and buy dialogues close.
		Run ("shopManager OkPurchasedClicked", "wait 1.1");
		Hidden ("gunPurchasedDialogue", "buyDialogue");
	}

	[Fact]
	public void BuyingWithTooFewCoinsAndNoChangeNothing ()
	{
		// 400 is under the shotgun's 500, so Yes leads to the not-enough-coins dialogue and
		// nothing is saved.
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, 400);
		Shop ("shopManager NextClicked", "shopManager BuyClicked", "shopManager BuyNoClicked", "wait 1.1");
		Hidden ("buyDialogue");
		Run ("shopManager BuyClicked", "shopManager BuyYesClicked", "wait 1.1");
		Shown ("notEnoughCoinsDialogue");
		Assert.Equal (0, Pref (MyPlayerPrefs.gun2));
		Assert.Equal (400, Pref (MyPlayerPrefs.coins));
		Run ("shopManager BuyNoClicked", "wait 1.1");
		Hidden ("notEnoughCoinsDialogue");
	}

	[Fact]
	public void RewardedVideoAddsAHundredCoinsWhileTheShopIsOpen ()
	{
		// Each rewarded video adds 100 coins: 0 + 100, then 200 after leaving and reopening the
		// shop.
		Shop ("shopManager watchVideoButtonClicked");
		Assert.Equal (100, Pref (MyPlayerPrefs.coins));
		Assert.Equal ("100", Get<Text> ("coins").text);
		Run ("shopManager backButtonClicked", "level1 startIt", "shopManager watchVideoButtonClicked");
		Assert.Equal (200, Pref (MyPlayerPrefs.coins));
	}

	[Fact]
	public void UnlockAllGunsOwnsThemOnlyWhenPaid ()
	{
		Shop ("shopManager UnlockAllGunsUp");
		Assert.Equal (1, Printed ("purchase " + product + "unlock_all_guns not paid"));
		Shown ("unlockAllGuns");
		Assert.Equal (0, Pref (MyPlayerPrefs.gun2));
		// A paid unlock sets gun2, gun3 and gun4 to 1 each, for a sum of 3, and hides its button.
		Get<ShopManager> ("shopManager").PurchaseSuccessful (product + "unlock_all_guns");
		Hidden ("unlockAllGuns");
		Assert.Equal (3, Pref (MyPlayerPrefs.gun2) + Pref (MyPlayerPrefs.gun3) + Pref (MyPlayerPrefs.gun4));
		// After reopening, the shotgun is owned, so no buy button shows.
		Run ("shopManager backButtonClicked", "level1 startIt", "shopManager NextClicked");
		Hidden ("unlockAllGuns", "buyButton");
	}

	[Fact]
	public void BackReturnsToLevelSelectionWithTheShopReset ()
	{
		// Back from the last gun returns to level selection, and reopening starts again at the
		// first gun.
		Shop ("shopManager NextClicked", "shopManager NextClicked", "shopManager NextClicked", "shopManager backButtonClicked");
		Shown ("levelSelection");
		Hidden ("shopManager", "gunSelection", "ak47");
		Run ("level1 startIt");
		Shown ("m1911", "m1911_Data");
		Hidden ("shotGun", "mp5", "ak47", "ak47_Data");
	}

	[Fact]
	public void SelectSavesTheGunAndLoadsTheLevel ()
	{
		// The shotgun is owned, so Select saves gun 2 and loads GamePlay, where the weapons and
		// the player both start on 2.
		PlayerPrefs.SetInt (MyPlayerPrefs.gun2, 1);
		Shop ("shopManager NextClicked", "shopManager SelectClicked", "wait 0.1");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (2, Pref (MyPlayerPrefs.gun));
		Assert.Equal (2, Get<PlayerWeapons> ("weapons").firstWeapon);
		Assert.Equal (2, Get<InputControl> ("Player").weaponNo);
	}

	[Fact]
	public void LevelStartsAtItsPointAndTypesItsObjective ()
	{
		// Index 13 activates level14 and train2 and puts the player at x 13, while the saved gun 3
		// becomes the first weapon.
		MyGameConstants.currentLevel = 13;
		PlayerPrefs.SetInt (MyPlayerPrefs.gun, 3);
		PlayerPrefs.SetInt (MyPlayerPrefs.noReload, 1);
		Play ("GamePlay", "wait 1.5");
		Shown ("level14", "train2");
		Hidden ("level13", "train1", "trainLevel15", "objectiveDialogue");
		Assert.Equal (13, Get<Transform> ("Player").localPosition.x);
		Assert.Equal (3, Get<PlayerWeapons> ("weapons").firstWeapon);
		// By 7.5 seconds the objective has finished typing and the game is frozen; control1 stays
		// hidden until OK.
		Run ("wait 6");
		Hidden ("control1");
		Assert.Equal ("There's resistance in the train. Neutralize the situation.", Get<Text> ("objText").text);
		Assert.True (Time.timeScale < 0.001f);
		Run ("ui okButtonClicked");
		Assert.Equal (1, Time.timeScale);
		// With buttons controls, noReload and gun 3, controls 1, 9 and 10 show and 0, 2 and 7 stay
		// hidden; ControlsFollowTheJoystickAndExtraGuns expects the reverse for joystick with gun4
		// owned.
		Shown ("control1", "control9", "control10");
		Hidden ("objectiveDialogue", "control0", "control2", "control7");
	}

	[Fact]
	public void ControlsFollowTheJoystickAndExtraGuns ()
	{
		MyGameConstants.isJoystick = true;
		PlayerPrefs.SetInt (MyPlayerPrefs.gun4, 1);
		Level (0);
		Shown ("control0", "control2", "control7");
		Hidden ("control9", "control10");
	}

	[Fact]
	public void CriminalCountShowsKillsOfTotal ()
	{
		Play ("GamePlay", "GameHandler killCount 3");
		// Level index 0 has five criminals, so three kills read "3/5".
		Assert.Equal ("3/5", Get<Text> ("criminalCount").text);
	}

	[Fact]
	public void PauseFreezesAndResumeCountsDownBackToPlay ()
	{
		// Escape in a level pauses it, prints "ad 3", hides controls and freezes time.
		Level (0, "key Escape");
		Shown ("pauseDialogue");
		Hidden ("control1");
		Assert.Equal (1, Printed ("ad 3"));
		Assert.True (Time.timeScale < 0.001f);
		// Resume starts a three-second countdown, and "wait 3.1" passes it, after which play,
		// controls and music resume.
		Run ("ui resumeButtonClicked");
		Assert.True (Get<Text> ("count3").enabled);
		Run ("wait 3.1");
		Hidden ("afterResume", "pauseDialogue");
		Shown ("control1");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Get<AudioSource> ("gp").isPlaying);
	}

	[Fact]
	public void LevelSettingsChangeTheLevelsMusicAtOnce ()
	{
		MyGameConstants.sceneToLoad = 2;
		// Set to 2 so the level's settings path is taken; the level music changes as soon as the
		// slider's handler runs.
		Level (0, "ui SettingsButtonClicked", "musicSlider value 0.1", "ui MusicSliderValueChanged");
		Assert.Equal (0.1f, Get<AudioSource> ("gp").volume);
		Run ("settingsDialogue CrossButtonClicked");
		Hidden ("settingsDialogue");
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextAndAwardsCoins ()
	{
		// Five of five kills complete level 0. The dialogue is hidden at 3.9 seconds and shown by
		// 6.9, with 150 coins and levels unlocked raised from 0 to 1.
		Level (0, "GameHandler killCount 5", "levelEnd callLevelComplete", "wait 3.9");
		Hidden ("levelCompleteDialogue");
		Run ("wait 3");
		Shown ("levelCompleteDialogue");
		Assert.Equal (1, Pref (MyPlayerPrefs.levelsUnlocked));
		Assert.Equal (150, Pref (MyPlayerPrefs.coins));
		Assert.Equal ("150", Get<Text> ("coinsText").text);
		// The log and analytics use the one-based level, so index 0 logs "Level 1".
		Assert.Equal (1, Printed ("log Level 1 completed"));
		Assert.Equal (1, Printed ("ad 2"));
		Run ("wait 1");
		// One second after the dialogue shows, time is frozen.
		Assert.True (Time.timeScale < 0.001f);
	}

	[Fact]
	public void LevelCompleteNeedsEveryCriminalAndStopsAwardingPastTenThousand ()
	{
		// Four of five kills do not complete the level, even after five seconds.
		Level (0, "GameHandler killCount 4", "levelEnd callLevelComplete", "wait 5");
		Hidden ("levelCompleteDialogue");
		// With coins over 10000, completing gives no coins and no coin sound, and level index 2
		// leaves a saved unlock count of 5 as it is.
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, 10001);
		PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, 5);
		Level (2, "GameHandler killCount 6", "levelEnd callLevelComplete", "wait 7");
		Shown ("levelCompleteDialogue");
		Assert.Equal ("10001", Get<Text> ("coinsText").text);
		Assert.Equal (10001, Pref (MyPlayerPrefs.coins));
		Assert.Equal (5, Pref (MyPlayerPrefs.levelsUnlocked));
		Assert.Equal (0, Printed ("sound coinSound"));
	}

	[Fact]
	public void LosingHealthFailsTheLevelAndOnlyTheFirstFailCounts ()
	{
		// true means health was lost and false means a hostage was shot; only the first call
		// counts, so the text stays the health message with one log and one ad.
		Level (0, "GameHandler levelFailHandler true", "GameHandler levelFailHandler false", "wait 2");
		Assert.Equal ("You lost your health. Want to try again?", Get<Text> ("levelFailText").text);
		Run ("wait 4");
		Assert.Equal ("You lost your health. Want to try again?", Get<Text> ("levelFailText").text);
		Assert.Equal (1, Printed ("log Level 1 failed"));
		Assert.Equal (1, Printed ("ad 2"));
	}

	[Fact]
	public void ShootingAHostageFailsTheLevelAfterFourSeconds ()
	{
		// A hostage death fails the level between 3.9 and 4.1 seconds.
		Level (0, "GameHandler levelFailHandler false", "wait 3.9");
		Hidden ("levelFailDialogue");
		Run ("wait 0.2");
		Assert.Equal ("Oh shoot! You killed an innocent man.", Get<Text> ("levelFailText").text);
		Run ("wait 3");
		Assert.True (Time.timeScale < 0.001f);
	}

	[Fact]
	public void HostageTimerCountsDownUntilTheCriminalDies ()
	{
		// Level index 8 shows a hostage timer, and the hostage's criminal has its AI off.
		Level (8, "wait 2");
		Shown ("timerImage");
		Assert.False (Get<AI> ("hostageCriminal").enabled);
		Assert.Equal ("2 : 17", Get<Text> ("timeText").text);
		// After the criminal dies the timer hides and the text stops changing, and the hostage's
		// animator flag is set.
		Run ("hostageLevel CriminalDied", "wait 2");
		Hidden ("timerImage");
		Assert.Equal ("2 : 17", Get<Text> ("timeText").text);
		Assert.True (Get<Animator> ("hostage").bools ["flag"]);
	}

	[Fact]
	public void HostageTimeUpFailsTheLevelOnceAndTheHostagesDeathMakesTheCriminalFire ()
	{
		// The timer shows minutes and zero-padded seconds, so 65.5 seconds reads 1 minute and 05
		// seconds.
		Level (8, "hostageLevel currentLevelTime 65.5", "wait 0.1");
		Assert.Equal ("1 : 05", Get<Text> ("timeText").text);
		// Time running out fails level index 8 once, logged as "Level 9".
		Run ("hostageLevel currentLevelTime 1", "wait 1.2");
		Assert.Equal ("You were supposed to rescue hostage in given time", Get<Text> ("levelFailText").text);
		Run ("wait 3");
		Assert.Equal (1, Printed ("log Level 9 failed"));
		Assert.True (Time.timeScale < 0.001f);
		// A hostage death after the fail still sets the criminal's Fire clip.
		Run ("hostageLevel HostageDied");
		Assert.Equal ("Fire", Get<Animation> ("hostageCriminal").clip);
	}

	[Fact]
	public void NextOpensTheShopForTheNextLevelWithoutTheRatePrompt ()
	{
		// RateIt 3 would prompt on a menu visit, but Next from index 3 reaches the shop for index
		// 4 with no prompt and takeToWeaponSelection back at 0.
		PlayerPrefs.SetInt ("RateIt", 3);
		Level (3, "ui nextButtonClicked", "wait 0.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (4, MyGameConstants.currentLevel);
		Shown ("shopManager", "m1911", "guns", "gunSelection", "gunSelection2");
		Hidden ("menuPanel", "rateUsDialogue");
		Assert.Equal (0, MyGameConstants.takeToWeaponSelection);
	}

	[Fact]
	public void RestartHomeAndNextOnTheLastLevel ()
	{
		// On index 14, the last level, Next reloads GamePlay and keeps the level index.
		Level (14, "ui nextButtonClicked", "wait 0.1");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (14, MyGameConstants.currentLevel);
		Run ("ui restartButtonClicked", "wait 0.1");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		// Home reloads the menu and prints "ad 1" once.
		Run ("ui homeButtonClicked", "wait 0.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Printed ("ad 1"));
	}

	[Fact]
	public void SoundsFollowTheSettingsAndAreaCoveredRepeatsWhileNoDialogueIsOpen ()
	{
		PlayerPrefs.SetFloat (MyPlayerPrefs.musicValue, 0.3f);
		// The saved music volume applies to the level music, and AreaCovered plays by 11 seconds
		// and again within the next 25.
		Level (0, "wait 11");
		Assert.Equal (0.3f, Get<AudioSource> ("gp").volume);
		Assert.Equal (1, Printed ("sound AreaCovered"));
		Run ("wait 25");
		Assert.Equal (2, Printed ("sound AreaCovered"));
		Run ("GameHandler playStopSound", "ui playLevelNineSound");
		Assert.Equal (1, Printed ("sound heyStop"));
		Assert.Equal (1, Printed ("sound grabTheCash"));
	}

	[Fact]
	public void LevelFifteenLinesAreSkippedOnceTheLevelEnds ()
	{
		// The two level-15 lines play within 3.1 seconds, and once the level is complete the next
		// line is skipped.
		Level (14, "GameHandler levelfifteenSound", "wait 3.1");
		Assert.Equal (1, Printed ("sound putGunDownOrIWillKill"));
		Assert.Equal (1, Printed ("sound iWillKillHim"));
		Run ("GameHandler isLevelComplete true", "wait 2");
		Assert.Equal (0, Printed ("sound putYourGunDown"));
	}

	[Fact]
	public void IntroCutscenePlaysThroughToTheObjective ()
	{
		// Index 1 runs the intro cutscene, and index 0 later shows neither bank nor fakeWall.
		MyGameConstants.currentLevel = 1;
		Play ("GamePlay", "introScene1 explode");
		Shown ("doorExplode", "bank");
		Assert.Equal (1, Printed ("sound cutScene1"));
		Run ("introScene1 secondScene", "characters stopAnim", "smoke activeSmoke1", "smoke activeSmoke2");
		Shown ("introScene2", "introScene3", "smoke1", "smoke2", "fakeWall");
		Hidden ("introScene1", "dummy", "characters");
		Run ("endCriminal changeToWalk");
		Assert.Equal ("sneaking", Get<Animation> ("endCriminal").clip);
		// The fade lasts two seconds and swaps endCriminal for introCriminal, and the objective
		// appears 1.5 seconds later.
		Run ("endCriminal fadeLevel");
		Assert.Equal (1, Printed ("walk endCriminal"));
		Assert.Equal (1, Printed ("fade in 2 s"));
		Shown ("introCriminal");
		Hidden ("endCriminal");
		Assert.False (Get<AudioSource> ("cutScene1").isPlaying);
		Run ("wait 1.5");
		Shown ("objectiveDialogue");
		MyGameConstants.currentLevel = 0;
		Play ("GamePlay");
		Hidden ("bank", "fakeWall");
	}

	[Fact]
	public void LockerPromptsAndPlaysItsCutscene ()
	{
		// Index 9 holds the locker and the neck grab; the prompt image follows the player entering
		// and leaving the trigger.
		Level (9, "enter locker Player");
		Shown ("lockerImage");
		Run ("exit locker Player");
		Hidden ("lockerImage");
		// Clicking the image starts the cutscene, hiding the prompt, guard, banker and controls.
		Run ("enter locker Player", "locker clickNeckGrabImage");
		Shown ("lockerCutScene");
		Hidden ("lockerImage", "guard", "banker", "control1");
		Assert.Equal (1, Printed ("sound lockerOpen"));
		Run ("lockerCutScene openSafe", "lockerCutScene pickUpItem", "lockerCutScene hideKeys");
		Assert.Equal ("lockerOpener", Get<Animation> ("safe").clip);
		Assert.Equal ("pickKey", Get<Animation> ("lockerCutScene").clip);
		Hidden ("keys");
	}

	[Fact]
	public void NeckGrabPromptsAndPlaysItsCutscene ()
	{
		Level (9, "enter neckGrabTrigger Player");
		Shown ("neckImage");
		Run ("exit neckGrabTrigger Player");
		Hidden ("neckImage");
		Run ("enter neckGrabTrigger Player", "neckGrabTrigger clickNeckGrabImage");
		Shown ("neckGrabCutScene");
		Hidden ("guard", "neckImage");
		Assert.Equal (1, Printed ("sound neckGrab"));
	}

	[Fact]
	public void BeingSeenOrNotBeingThePlayerStopsThePrompts ()
	{
		// Triggers ignore anything other than the player, and once seen is true the player's
		// prompts start no cutscene.
		Level (9, "enter locker enemy2", "enter neckGrabTrigger enemy2");
		Hidden ("lockerImage", "neckImage");
		Run ("GameHandler seen true", "enter locker Player", "locker clickNeckGrabImage", "enter neckGrabTrigger Player", "neckGrabTrigger clickNeckGrabImage");
		Hidden ("lockerCutScene", "neckGrabCutScene");
	}

	[Fact]
	public void KickDoorAfterTwoKillsPlaysItsCutscene ()
	{
		// The door prompt needs at least two kills. Accepting it makes the player kinematic,
		// disables the trigger and hides the controls.
		Level (14, "enter doorTrigger Player");
		Hidden ("kickImage");
		Run ("GameHandler killCount 2", "enter doorTrigger Player");
		Shown ("kickImage");
		Hidden ("control1");
		Assert.True (Get<Rigidbody> ("Player").isKinematic);
		Assert.False (Get<BoxCollider> ("doorTrigger").enabled);
		Run ("doorTrigger clickNeckGrabImage", "kickCutScene openTheDoor", "kickCutScene hidePlayer");
		Shown ("kickCutScene", "doorHostages", "doorCriminal");
		Assert.Equal ("doorOpenAnim", Get<Animation> ("door").clip);
		Assert.Equal (1, Printed ("sound kickDoor"));
		Hidden ("weapon1part1");
		// Ending the cutscene brings back the weapon, controls and timer and frees the player.
		Run ("kickCutScene endTheAnim");
		Shown ("weapon1part1", "control1", "timerImage");
		Hidden ("kickCutScene");
		Assert.False (Get<Rigidbody> ("Player").isKinematic);
		Assert.Equal (1, Printed ("sound helpMe1"));
		Run ("GameHandler spawnAtDoor");
		// spawnAtDoor moves the player to z 8.
		Assert.Equal (8, Get<Transform> ("Player").localPosition.z);
	}

	[Fact]
	public void AlarmAfterElevenKillsPlaysItsCutsceneAndCompletesTheLevel ()
	{
		// The alarm prompt follows eleven kills, and its cutscene ends with the level complete by
		// 4.1 seconds.
		Level (11, "GameHandler killCount 11", "enter alarmTrigger Player");
		Shown ("alarmImage");
		Run ("alarmTrigger clickAlarmImage");
		Shown ("alarmCutScene");
		Assert.Equal (1, Printed ("sound activeAlarm"));
		Run ("alarmCutScene openAlarmDoor");
		Shown ("cam2");
		Hidden ("cam1");
		Assert.Equal ("alarmdoorOpen", Get<Animation> ("alarmDoor").clip);
		Run ("alarmCutScene switchToCam1", "alarmCutScene offAnim", "wait 4.1");
		Shown ("cam1", "alarmBox2", "levelCompleteDialogue");
	}

	[Fact]
	public void TriggersBringUpRoomsAndHostagesForThePlayer ()
	{
		// Room and hostage triggers respond only to the player.
		Play ("GamePlay", "enter roomTrigger enemy2");
		Hidden ("room1");
		Run ("enter roomTrigger Player", "enter room2Trigger Player", "enter hostageTrigger Player");
		Shown ("room1", "room2", "hostages");
	}

	[Fact]
	public void EnemyShootsWhenABodyNearbyIsHurtOrANeighbourShoots ()
	{
		// A neighbour at 150 hit points makes the enemy shoot. At 250, with the enemy's own flag
		// cleared, only the neighbour's shooting sets it again.
		Play ("GamePlay", "stay enemyAlert enemy2");
		Assert.False (Get<AI> ("enemy").startShooting);
		Run ("enemy2 hitPoints 150", "stay enemyAlert enemy2");
		Assert.True (Get<AI> ("enemy").startShooting);
		Run ("enemy2 hitPoints 250", "enemy startShooting false", "enemy2 startShooting true", "stay enemyAlert enemy2");
		Assert.True (Get<AI> ("enemy").startShooting);
	}

	[Fact]
	public void CrosshairShowsEnemyOnlyForACriminalAhead ()
	{
		Play ("GamePlay");
		var player = Get<FPSPlayer> ("fpsCamera");
		Assert.True (player.enemyCrossHair);
		// Layer 27 counts as a criminal for the crosshair and layer 5 does not.
		Run ("Criminal layer 5");
		Assert.False (player.enemyCrossHair);
		Run ("Criminal layer 27");
		Assert.True (player.enemyCrossHair);
		// A collider on layer 10 at z 3 blocks the view of the criminal, and with both wall and
		// criminal inactive the crosshair still shows no enemy.
		var wall = new GameObject ("wall") { layer = 10 };
		wall.AddComponent<BoxCollider> ();
		wall.transform.localPosition = new Vector3 (0, 0, 3);
		Run ("wait 0.1");
		Assert.False (player.enemyCrossHair);
		Run ("wall SetActive false", "Criminal SetActive false");
		Assert.False (player.enemyCrossHair);
	}

	[Fact]
	public void FrameRateIsShown ()
	{
		Play ("GamePlay", "wait 2");
		// The label gives frame time and rate, with a frame time from 30 to 39.9 ms.
		Assert.Matches (@"^3\d\.\d ms \(\d+ fps\)$", Get<Text> ("fps").text);
	}

	[Fact]
	public void SpinnerTurnsAndTheRewardShowsOnceTheCrateIsGone ()
	{
		Play ("GamePlay", "wait 1");
		// One second of turning leaves the spinner between 85 and 95 degrees.
		Assert.InRange (Get<Transform> ("spinner").eulerAngles.y, 85, 95);
		Hidden ("reward");
		// The reward shows once the watched object becomes null.
		Run ("activator ObjectToBeDestroyed null");
		Shown ("reward");
	}

	[Fact]
	public void TypedLinesReachNoPurchaseAndNoPrivateMember ()
	{
		// Typed lines cannot reach PurchaseSuccessful or UnlockAllUpdatePrefs; each prints an
		// unknown-member line, and no gun is unlocked.
		Shop ("shopManager PurchaseSuccessful " + product + "unlock_all_guns", "shopManager UnlockAllUpdatePrefs");
		Assert.Equal (2, Printed ("unknown member "));
		Assert.Equal (0, Pref (MyPlayerPrefs.gun2));
		Shown ("unlockAllGuns");
	}

	[Fact]
	public void ShowTellsPlaceTurnShootingAnimatorAndVolume ()
	{
		// "show" prints each object's place, turn, shooting, animator flags and audio state,
		// including the 0.1 volume set just before.
		Level (8, "wait 1", "enemy2 hitPoints 150", "stay enemyAlert enemy2", "hostageLevel CriminalDied", "ui SettingsButtonClicked", "musicSlider value 0.1", "ui MusicSliderValueChanged", "show");
		foreach (var line in new [] { "Player at (8, 0, -2)", "spinner turned (0, ", "enemy (shooting)", "hostage (flag)", "gp (playing, volume 0.1)" })
			Assert.Contains (line, printed.ToString ());
	}
}
