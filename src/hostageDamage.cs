/*
 * Holds a GameHandler reference; every method here is empty.
 */
using UnityEngine;

public class hostageDamage : MonoBehaviour
{
	public GameHandler gameHandlerScript;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void onCollisionEnter(Collision other)
	{
	}
}
