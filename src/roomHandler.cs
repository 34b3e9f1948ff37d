/*
 * Activates one room when a Player-tagged object enters the trigger, picked by the first true flag
 * from Room1 to Room4. Example: if Room2 and Room3 are both true, only room2 is activated; with no
 * flag set, nothing happens.
 */
using System;
using UnityEngine;

public class roomHandler : MonoBehaviour
{
	public GameObject room1;

	public GameObject room2;

	public GameObject room3;

	public GameObject room4;

	public bool Room1;

	public bool Room2;

	public bool Room3;

	public bool Room4;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals("Player"))
		{
			if (this.Room1)
			{
				this.room1.SetActive(true);
			}
			else if (this.Room2)
			{
				this.room2.SetActive(true);
			}
			else if (this.Room3)
			{
				this.room3.SetActive(true);
			}
			else if (this.Room4)
			{
				this.room4.SetActive(true);
			}
		}
	}
}
