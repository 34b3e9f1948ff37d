/*
 * Ends a sequence by hiding dummy, showing scene3 and deactivating this object.
 */
using UnityEngine;

public class characterAnim : MonoBehaviour
{
	public GameObject scene3;

	public GameObject dummy;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void stopAnim()
	{
		this.dummy.SetActive(false);
		this.scene3.SetActive(true);
		base.gameObject.SetActive(false);
	}
}
