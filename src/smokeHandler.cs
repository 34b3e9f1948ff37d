/*
 * Turns on smoke1 or smoke2 when activeSmoke1 or activeSmoke2 is called; neither is turned off
 * here.
 */
using UnityEngine;

public class smokeHandler : MonoBehaviour
{
	public GameObject smoke1;

	public GameObject smoke2;

	public GameObject smoke3;

	public GameObject smoke4;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void activeSmoke1()
	{
		this.smoke1.SetActive(true);
	}

	public void activeSmoke2()
	{
		this.smoke2.SetActive(true);
	}
}
