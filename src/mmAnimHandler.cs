/*
 * Forwards playAnim and playOtherAnims to the main menu handler's button-reveal methods.
 */
using UnityEngine;

public class mmAnimHandler : MonoBehaviour
{
	public mainMenuHandler mmHandler;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void playAnim()
	{
		this.mmHandler.playButtonAnim();
	}

	public void playOtherAnims()
	{
		this.mmHandler.otherMmAnims();
	}
}
