/*
 * Shows the level grid according to the saved levelsUnlocked index and offers an unlock-all
 * purchase. unlockLevels hides child 0 of levels 0 up to the saved index and shows it on the rest.
 * A successful purchase stores 14, the last of the 15 indices, hides the offer and runs
 * unlockLevels again.
 */
using System;
using UnityEngine;

public class levelSelectionHandler : MonoBehaviour, IGSSInAppPurchases
{
	public GameObject levels;

	public soundManagerGamePlay soundManager;

	public GameObject unlockAll;

	private string unlockAllLevels = "com.vg.police.secret.agent.crime.gang.unlock_all_levels";

	private void Start()
	{
		this.unlockLevels();
		if (PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked, 0) >= 14)
		{
			this.unlockAll.SetActive(false);
		}
	}

	public void unlockLevels()
	{
		// Example: a saved value of 3 hides child 0 on levels 0–3 and shows it on levels 4–14;
		// levels needs at least 15 children.
		for (int i = 0; i < 15; i++)
		{
			if (i <= PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked, 0))
			{
				this.levels.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				this.levels.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	public void unloackAllUp()
	{
		this.soundManager.playButtonClickedSound();
		Debug.Log("Going to Purchase " + this.unlockAllLevels);
		GSSInAppPurchases.PurchaseItem(this.unlockAllLevels, this);
	}

	public void backButtonPressed()
	{
		this.soundManager.playButtonClickedSound();
		ConsoliGSSUtills.showAd(1);
		Application.LoadLevel("MainMenu");
	}

	public void PurchaseSuccessful(string id)
	{
		if (id.Equals(this.unlockAllLevels))
		{
			PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 14);
			this.unlockAll.SetActive(false);
			this.unlockLevels();
			ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Unlock All Levels Purchased");
			Debug.Log("Unlock All Levels Purchased");
		}
	}

	public void PurchaseCanceled(string id)
	{
	}
}
