/*
 * Activates room2 when an object tagged Player enters the trigger.
 */
using System;
using UnityEngine;

public class otherRoomHandler : MonoBehaviour
{
	public GameObject room2;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals("Player"))
		{
			this.room2.SetActive(true);
		}
	}
}
