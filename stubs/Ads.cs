// Stand-ins for the ads (ConsoliAds) and billing (GSS in-app purchases) services: they show nothing and charge nothing, print what was asked, and answer every purchase unpaid.
using System;
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance = new ConsoliAds ();
	public static event Action onRewardedVideoAdShownEvent;
	public string productName = "Game";

	public void LogScreen (string text)
	{
		Console.WriteLine ("log " + text);
	}

	public string RateUsURL ()
	{
		return "https://store.example/rate-us";
	}

	public string MoreFunURL ()
	{
		return "https://store.example/more-apps";
	}

	internal static void RewardedVideoShown ()
	{
		onRewardedVideoAdShownEvent?.Invoke ();
	}
}

/// <summary>
/// Placement 4 is the rewarded video. Once ads are removed, no other ad shows.
/// </summary>
public static class ConsoliGSSUtills
{
	static void show (string ad)
	{
		if (PlayerPrefs.GetInt (MyPlayerPrefs.removeAds, 0) == 0)
			Console.WriteLine ("ad " + ad);
	}

	public static void showAd (int placement)
	{
		if (placement == 4) {
			Console.WriteLine ("ad rewarded video");
			ConsoliAds.RewardedVideoShown ();
		} else
			show (placement.ToString ());
	}

	public static void showBanner ()
	{
		show ("banner");
	}

	public static void showExitAd ()
	{
		show ("exit");
	}

	public static void logScreen (string text)
	{
		ConsoliAds.Instance.LogScreen (text);
	}

	public static void removeAds ()
	{
		PlayerPrefs.SetInt (MyPlayerPrefs.removeAds, 1);
		PlayerPrefs.Save ();
	}
}

public interface IGSSInAppPurchases
{
	void PurchaseSuccessful (string id);

	void PurchaseCanceled (string id);
}

public static class GSSInAppPurchases
{
	public static void PurchaseItem (string id, IGSSInAppPurchases listener)
	{
		Console.WriteLine ("purchase " + id + " not paid");
		listener.PurchaseCanceled (id);
	}
}
