/*
 * Animation hooks for a safe: openSafe queues lockerOpener on the safe, pickUpItem queues pickKey
 * on this object, and hideKeys deactivates the keys.
 */
using UnityEngine;

public class openLockerDoor : MonoBehaviour
{
	public GameObject safe;

	public GameObject keys;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void openSafe()
	{
		this.safe.GetComponent<Animation>().PlayQueued("lockerOpener");
	}

	public void pickUpItem()
	{
		base.GetComponent<Animation>().PlayQueued("pickKey");
	}

	public void hideKeys()
	{
		this.keys.gameObject.SetActive(false);
	}
}
