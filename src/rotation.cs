/*
 * Spins the object about its local up axis at speed degrees per second.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
	public float speed;

	private void Update()
	{
		base.transform.Rotate(Vector3.up * Time.deltaTime * this.speed, Space.Self);
	}
}
