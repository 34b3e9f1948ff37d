using UnityEngine;

public class MyGameConstants : MonoBehaviour {

	public int LevelNameEditorOnly = 0;
	/// <summary>
	/// These statics keep their values across scene loads, unlike LevelNameEditorOnly.
	/// </summary>
	public static int currentLevel = 0;
	public static int takeToWeaponSelection = 0;
	static public int sceneToLoad = 0;
	public static bool isJoystick = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
