/*
 * Holds the game's music and effect AudioSources plus two volume levels, which are read from
 * PlayerPrefs in Awake and saved again each time a slider changes. The main menu, selection screen
 * and gp sources take musicValue. Every effect and voice source takes soundValue, which is set
 * just before Play, so a new level applies from the next playback. In the "GamePlay" scene, Start
 * schedules playAreaCovered, and it reschedules itself every 25 seconds until GameHandler reports
 * the level failed or complete.
 */
using System;
using UnityEngine;

public class soundManagerGamePlay : MonoBehaviour
{
	public AudioSource MainMenuMusic;

	public AudioSource SelectionScreenMusic;

	/// <summary>
	/// Used directly as AudioSource.volume; defaults to 0.4 when no value is saved, and soundValue
	/// defaults to 0.8.
	/// </summary>
	public float musicValue;

	public float soundValue;

	public AudioSource letterTyping;

	public AudioSource buttonClicked;

	public AudioSource cutScene1;

	public AudioSource levelComplete;

	public AudioSource levelFail;

	public AudioSource coinSound;

	public AudioSource gp;

	public AudioSource heyStop;

	public AudioSource putYourGunDown;

	public AudioSource iWillKillHim;

	public AudioSource putGunDownOrIWillKill;

	public AudioSource helpMe1;

	public AudioSource helpMe2;

	public AudioSource AreaCovered;

	public AudioSource grabTheCash;

	public AudioSource everyOneFreeze;

	public AudioSource kickDoor;

	public AudioSource activeAlarm;

	public AudioSource lockerOpen;

	public AudioSource neckGrab;

	public AudioSource objDialogue;

	/// <summary>
	/// Latches true on the first stop request; after that, playCutScene1(true) also takes the stop
	/// branch, so the cut-scene audio cannot start again on this instance.
	/// </summary>
	public bool stopCutScene;

	public GameHandler gameHandlerScript;

	public uiHandler uiHandlerScript;

	private void Awake()
	{
		// Awake runs before Start, so play calls made from other scripts' Start already see the
		// loaded volumes.
		this.musicValue = PlayerPrefs.GetFloat(MyPlayerPrefs.musicValue, 0.4f);
		this.soundValue = PlayerPrefs.GetFloat(MyPlayerPrefs.fxValue, 0.8f);
	}

	private void Start()
	{
		// Other scenes get no repeating voice line.
		if (Application.loadedLevelName.Equals("GamePlay"))
		{
			base.Invoke("playAreaCovered", 15f);
		}
	}

	public void musicValueChanged(float val)
	{
		this.musicValue = val;
		PlayerPrefs.SetFloat(MyPlayerPrefs.musicValue, this.musicValue);
		// Only the music sources of the current scene change volume live.
		if (Application.loadedLevelName.Equals("GamePlay"))
		{
			this.gp.volume = this.musicValue;
		}
		else
		{
			this.MainMenuMusic.volume = this.musicValue;
			this.SelectionScreenMusic.volume = this.musicValue;
		}
	}

	public void soundValueChanged(float val)
	{
		this.soundValue = val;
		// No source is touched here; each play method reads soundValue when it is called.
		PlayerPrefs.SetFloat(MyPlayerPrefs.fxValue, this.soundValue);
	}

	public void PlayMainMenuMusic()
	{
		this.MainMenuMusic.volume = this.musicValue;
		this.MainMenuMusic.Play();
	}

	public void PlaySelectionScreenMusic()
	{
		this.SelectionScreenMusic.volume = this.musicValue;
		this.SelectionScreenMusic.Play();
	}

	public void StopMainMenuMusic()
	{
		this.MainMenuMusic.Stop();
	}

	public void StopSelectionScreenMusic()
	{
		this.SelectionScreenMusic.Stop();
	}

	public void playGp(bool check)
	{
		// false pauses rather than stops.
		if (check)
		{
			this.gp.volume = this.musicValue;
			this.gp.Play();
		}
		else
		{
			this.gp.Pause();
		}
	}

	public void playCutScene1(bool check)
	{
		// Example: after playCutScene1(false), a later playCutScene1(true) still stops the source.
		if (check && !this.stopCutScene)
		{
			this.cutScene1.volume = this.soundValue;
			this.cutScene1.Play();
		}
		else
		{
			this.stopCutScene = true;
			this.cutScene1.Stop();
		}
	}

	public void playLetterTypingSound()
	{
		this.letterTyping.volume = this.soundValue;
		this.letterTyping.Play();
	}

	public void dialogueBoxSound()
	{
		this.objDialogue.volume = this.soundValue;
		this.objDialogue.Play();
	}

	public void playButtonClickedSound()
	{
		this.buttonClicked.volume = this.soundValue;
		this.buttonClicked.Play();
	}

	public void playLevelComplete()
	{
		this.levelComplete.volume = this.soundValue;
		this.levelComplete.Play();
	}

	public void playLevelFail()
	{
		this.levelFail.volume = this.soundValue;
		this.levelFail.Play();
	}

	public void playCoinsIncrementSoundLevelComplete()
	{
		this.coinSound.volume = this.soundValue;
		this.coinSound.Play();
	}

	public void playHeyStop()
	{
		this.heyStop.volume = this.soundValue;
		this.heyStop.Play();
	}

	public void playHelpMe1()
	{
		this.helpMe1.volume = this.soundValue;
		this.helpMe1.Play();
	}

	public void playHelpMe2()
	{
		// Skipped once the level has ended or while the pause or objective dialogue is open.
		if (!this.gameHandlerScript.isLevelFailed && !this.gameHandlerScript.isLevelComplete && !this.uiHandlerScript.PauseDialogue.activeSelf && !this.uiHandlerScript.ObjectiveDialogue.activeSelf)
		{
			this.helpMe2.volume = this.soundValue;
			this.helpMe2.Play();
		}
	}

	public void playAreaCovered()
	{
		// An ended level queues no new Invoke, which ends the loop. An open dialogue only skips
		// this play. Example: the first call comes at 15 s, then at 40 s and 65 s.
		if (!this.gameHandlerScript.isLevelFailed && !this.gameHandlerScript.isLevelComplete)
		{
			if (!this.uiHandlerScript.PauseDialogue.activeSelf && !this.uiHandlerScript.ObjectiveDialogue.activeSelf)
			{
				this.AreaCovered.volume = this.soundValue;
				this.AreaCovered.Play();
			}
			base.Invoke("playAreaCovered", 25f);
		}
	}

	public void playIWillKillHim()
	{
		this.iWillKillHim.volume = this.soundValue;
		this.iWillKillHim.Play();
	}

	public void playIWillKillHimGunDown()
	{
		this.putGunDownOrIWillKill.volume = this.soundValue;
		this.putGunDownOrIWillKill.Play();
	}

	public void playGunDown()
	{
		this.putYourGunDown.volume = this.soundValue;
		this.putYourGunDown.Play();
	}

	public void playEveryOneFreeze()
	{
		this.everyOneFreeze.volume = this.soundValue;
		this.everyOneFreeze.Play();
	}

	public void playGrabTheCash()
	{
		this.grabTheCash.volume = this.soundValue;
		this.grabTheCash.Play();
	}

	public void playNeckGrabSound()
	{
		this.neckGrab.volume = this.soundValue;
		this.neckGrab.Play();
	}

	public void playKickDoor()
	{
		this.kickDoor.volume = this.soundValue;
		this.kickDoor.Play();
	}

	public void playActiveAlarm()
	{
		this.activeAlarm.volume = this.soundValue;
		this.activeAlarm.Play();
	}

	public void playlockerOpen()
	{
		this.lockerOpen.volume = this.soundValue;
		this.lockerOpen.Play();
	}
}
