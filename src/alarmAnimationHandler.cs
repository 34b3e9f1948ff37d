/*
 * Swaps between two cameras and alarm boxes around the alarm-door animation, and ends the level
 * through GameHandler when offAnim is called.
 */
using UnityEngine;

public class alarmAnimationHandler : MonoBehaviour
{
	public GameObject alarmDoor;

	public GameHandler gameHandlerScript;

	public GameObject cam1;

	public GameObject cam2;

	public GameObject alarmBox1;

	public GameObject alarmBox2;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void openAlarmDoor()
	{
		this.cam1.SetActive(false);
		this.cam2.SetActive(true);
		// PlayQueued starts the clip only after the door's current clip finishes.
		this.alarmDoor.GetComponent<Animation>().PlayQueued("alarmdoorOpen");
	}

	public void switchToCam1()
	{
		this.alarmBox1.SetActive(false);
		this.alarmBox2.SetActive(true);
		this.cam1.SetActive(true);
		this.cam2.SetActive(false);
	}

	public void offAnim()
	{
		this.gameHandlerScript.levelCompleteHandler();
	}
}
