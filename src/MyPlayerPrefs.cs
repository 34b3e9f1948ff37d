/*
 * Holds the PlayerPrefs key strings as static fields, so code that saves and loads settings, such
 * as the control choice on the settings screen, uses one spelling of each key.
 */
using UnityEngine;

public class MyPlayerPrefs : MonoBehaviour {
	/// <summary>
	/// The fields are public static and not readonly, so any code can reassign a key at runtime.
	/// </summary>
	public static string levelsUnlocked = "LevelsUnlocked";
	public static string controlsSelected = "ControlsSelected"; // 0 for buttons, 1 for joystick
	public static string coins = "Coins";
	public static string gun = "Gun";
	public static string gun1 = "Gun1";
	public static string gun2 = "Gun2";
	public static string gun3 = "Gun3";
	public static string gun4 = "Gun4";
	public static string musicValue = "MusicValue";
	public static string fxValue = "FXValue";
	public static string removeAds = "RemoveAds";
	public static string noReload = "NoReload";
	public static string doubleHealth = "DoubleHealth";
	public static string unlimitedHealth = "UnlimitedHealth";
}
