/*
 * Lets this trigger turn on shooting for the parent AI while a collider stays inside that belongs
 * to a character under 200 hit points, or to another AI that is already shooting.
 */
using UnityEngine;

public class AlertPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerStay(Collider other)
	{
		if(other.GetComponentInParent<CharacterDamage> () && other.GetComponentInParent<CharacterDamage> ().hitPoints < 200 && !GetComponentInParent<AI> ().startShooting)
		{
			GetComponentInParent<AI> ().startShooting = true;
		}
		else if(other.GetComponentInParent<AI> () && other.GetComponentInParent<AI> ().startShooting && ! GetComponentInParent<AI> ().startShooting)
		{
			GetComponentInParent<AI> ().startShooting = true;
		}
	}
}
