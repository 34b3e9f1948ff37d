/*
 * Activates hostages when any collider enters the trigger, whatever its tag.
 */
using UnityEngine;

public class hostageHandler : MonoBehaviour
{
	public GameObject hostages;

	private void OnTriggerEnter(Collider other)
	{
		this.hostages.SetActive(true);
	}
}
