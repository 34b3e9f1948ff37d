/*
 * Runs a store of four one-time purchases. Awake hides each button whose PlayerPrefs flag is
 * already 1. Each button handler plays the click sound and passes prefix plus the button's postfix
 * to GSSInAppPurchases, with this object as the callback. PurchaseSuccessful matches the returned
 * id against the four full ids and hides the matching button. It sets the PlayerPrefs flag itself
 * for three of them; remove-ads goes through ConsoliGSSUtills.
 */
using System;
using UnityEngine;

public class StoreScript : MonoBehaviour, IGSSInAppPurchases
{
	public soundManagerGamePlay soundManager;

	public GameObject removeAdsButton;

	public GameObject noReloadButton;

	public GameObject doubleHealthButton;

	public GameObject unlimitedHealthButton;

	/// <summary>
	/// The full ids below must equal prefix plus the postfix set on each button, or
	/// PurchaseSuccessful matches none of them.
	/// </summary>
	private string prefix = "com.vg.police.secret.agent.crime.gang.";

	private string removeAds = "com.vg.police.secret.agent.crime.gang.remove_ads";

	private string noReload = "com.vg.police.secret.agent.crime.gang.no_reload";

	private string doubleHealth = "com.vg.police.secret.agent.crime.gang.double_health";

	private string unlimitedHealth = "com.vg.police.secret.agent.crime.gang.unlimited_health";

	private void Awake()
	{
		// Missing keys read as 0, so the button stays visible.
		if (PlayerPrefs.GetInt(MyPlayerPrefs.removeAds, 0) == 1)
		{
			this.removeAdsButton.SetActive(false);
		}
		if (PlayerPrefs.GetInt(MyPlayerPrefs.noReload, 0) == 1)
		{
			this.noReloadButton.SetActive(false);
		}
		if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth, 0) == 1)
		{
			this.doubleHealthButton.SetActive(false);
		}
		if (PlayerPrefs.GetInt(MyPlayerPrefs.unlimitedHealth, 0) == 1)
		{
			this.unlimitedHealthButton.SetActive(false);
		}
	}

	public void RemoveAdsButtonUp(string postfix)
	{
		this.soundManager.playButtonClickedSound();
		this.InAppsButtonClicked(postfix);
	}

	public void noReloadButtonUp(string postfix)
	{
		this.soundManager.playButtonClickedSound();
		this.InAppsButtonClicked(postfix);
	}

	public void doubleHealthButtonUp(string postfix)
	{
		this.soundManager.playButtonClickedSound();
		this.InAppsButtonClicked(postfix);
	}

	public void unlimitedHealthButtonUp(string postfix)
	{
		this.soundManager.playButtonClickedSound();
		this.InAppsButtonClicked(postfix);
	}

	private void InAppsButtonClicked(string postfix)
	{
		// Example: postfix "no_reload" gives exactly the noReload id.
		string text = this.prefix + postfix;
		Debug.Log("Going to Purchase " + text);
		GSSInAppPurchases.PurchaseItem(text, this);
	}

	public void PurchaseSuccessful(string id)
	{
		ConsoliGSSUtills.removeAds();
		// An id that matches none of the four branches hides no button.
		if (id.Equals(this.removeAds))
		{
			this.removeAdsButton.SetActive(false);
			ConsoliGSSUtills.removeAds();
			ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Remove Ads Purchased");
			Debug.Log("Remove Ads Purchased");
		}
		else if (id.Equals(this.noReload))
		{
			PlayerPrefs.SetInt(MyPlayerPrefs.noReload, 1);
			this.noReloadButton.SetActive(false);
			ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => No Reload Purchased");
			Debug.Log("No Reload Purchased");
		}
		else if (id.Equals(this.doubleHealth))
		{
			PlayerPrefs.SetInt(MyPlayerPrefs.doubleHealth, 1);
			this.doubleHealthButton.SetActive(false);
			ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Double Health Purchased");
			Debug.Log("Double Health Purchased");
		}
		else if (id.Equals(this.unlimitedHealth))
		{
			PlayerPrefs.SetInt(MyPlayerPrefs.unlimitedHealth, 1);
			this.unlimitedHealthButton.SetActive(false);
			ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Unlimited Health Purchased");
			Debug.Log("Unlimited Health Purchased");
		}
	}

	/// <summary>
	/// Nothing is stored on cancel, so the buttons stay visible.
	/// </summary>
	public void PurchaseCanceled(string id)
	{
	}
}
