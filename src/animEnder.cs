/*
 * Around a cut scene, hides three grandchildren of whichever player child slot is active, then
 * restores them. hidePlayer records the slot in counter and endTheAnim reads it back, so
 * hidePlayer must run first; a counter of 0 falls through to slot 3. endTheAnim also stops the
 * kick-door sound, resumes gp, restores the controls and timer, closes the cut scene, and zeroes
 * player2's velocity and returns it to physics.
 */
using UnityEngine;

public class animEnder : MonoBehaviour
{
	public GameObject cutScene;

	public uiHandler uiHandlerScript;

	public GameHandler gameHandlerScript;

	public GameObject player;

	/// <summary>
	/// Holds 1, 2 or 3, the child index of player whose objects were hidden; it stays 0 until
	/// hidePlayer runs.
	/// </summary>
	public int counter;

	public soundManagerGamePlay soundHandler;

	public GameObject player2;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void hidePlayer()
	{
		// Children 1 and 2 are checked in order; when neither is active, child 3 is used without
		// checking it. Example: child 1 inactive and child 2 active gives counter 2.
		if (this.player.transform.GetChild(1).gameObject.activeSelf)
		{
			this.counter = 1;
			this.player.transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
			this.player.transform.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);
			this.player.transform.GetChild(1).GetChild(0).GetChild(2).gameObject.SetActive(false);
		}
		else if (this.player.transform.GetChild(2).gameObject.activeSelf)
		{
			this.counter = 2;
			this.player.transform.GetChild(2).GetChild(0).GetChild(0).gameObject.SetActive(false);
			this.player.transform.GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(false);
			this.player.transform.GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(false);
		}
		else
		{
			this.counter = 3;
			this.player.transform.GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(false);
			this.player.transform.GetChild(3).GetChild(0).GetChild(1).gameObject.SetActive(false);
			this.player.transform.GetChild(3).GetChild(0).GetChild(2).gameObject.SetActive(false);
		}
	}

	public void endTheAnim()
	{
		if (this.counter == 1)
		{
			this.player.transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
			this.player.transform.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
			this.player.transform.GetChild(1).GetChild(0).GetChild(2).gameObject.SetActive(true);
		}
		else if (this.counter == 2)
		{
			this.player.transform.GetChild(2).GetChild(0).GetChild(0).gameObject.SetActive(true);
			this.player.transform.GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(true);
			this.player.transform.GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(true);
		}
		else
		{
			this.player.transform.GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);
			this.player.transform.GetChild(3).GetChild(0).GetChild(1).gameObject.SetActive(true);
			this.player.transform.GetChild(3).GetChild(0).GetChild(2).gameObject.SetActive(true);
		}
		// doorOpen.showCutScene starts this sound together with its cut scene.
		this.soundHandler.kickDoor.Stop();
		this.soundHandler.playGp(true);
		this.uiHandlerScript.showControls();
		this.uiHandlerScript.timerControls();
		this.cutScene.SetActive(false);
		this.gameHandlerScript.levelfifteenSound();
		// Mirrors doorOpen's trigger, which made the body kinematic and cleared its velocity.
		this.player2.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		this.player2.GetComponent<Rigidbody>().isKinematic = false;
	}
}
