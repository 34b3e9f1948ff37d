/*
 * Sets isLevelComplete on GameHandler before calling its handler, so the flag is already true
 * inside that call.
 */
using UnityEngine;

public class levelCompleteCaller : MonoBehaviour
{
	public GameHandler gameHandlerScript;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void callLevelComplete()
	{
		this.gameHandlerScript.isLevelComplete = true;
		this.gameHandlerScript.levelCompleteHandler();
	}
}
