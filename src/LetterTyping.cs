/*
 * Types a string into a UI text one character at a time, playing a sound per letter, after first
 * waiting one second and showing the OK button; once finished it nearly freezes game time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LetterTyping : MonoBehaviour {
	public Text MyText;
	public uiHandler uihandlerScript;
	public soundManagerGamePlay soundHandler;
	public void startPrinting(string str)
	{
		StartCoroutine (StartTextAnimation (str));
	}
	IEnumerator StartTextAnimation(string str)
	{
		yield return new WaitForSeconds(1);
		uihandlerScript.showokButton();
		for (int i = 0 ; i < str.Length ; i++) {
			MyText.text += str [i];
			soundHandler.playLetterTypingSound ();
			yield return new WaitForSeconds (0.008f);
		}
		Time.timeScale = 0.00001f;
	}

}
