/*
 * Queues the door's doorOpenAnim clip after the clip it is playing now.
 */
using UnityEngine;

public class kickDoor : MonoBehaviour
{
	public GameObject dooor;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void openTheDoor()
	{
		this.dooor.GetComponent<Animation>().PlayQueued("doorOpenAnim");
	}
}
