/*
 * Each frame, casts a ray from the screen centre along this object's forward axis and tells the
 * player whether the nearest deciding hit is a criminal, so the crosshair can change.
 */
using System.Linq;
using UnityEngine;

public class ChangeCrossHair : MonoBehaviour {

	public FPSPlayer		fpsPlayer;
	
	public bool isEnemyDetected;
	
	public float DetectorLength = 20000;
	
	public Camera myCamera; 

	// Use this for initialization
	void Start () {
	
		myCamera = GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 mousePos2D = myCamera.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2,0));
		// Hits are sorted nearest first, because RaycastAll does not guarantee an order and the
		// loop must judge the first deciding collider.
		RaycastHit []hits = Physics.RaycastAll(mousePos2D,transform.forward, DetectorLength).OrderBy(h=>h.distance).ToArray();
		
		// No criminal found ahead means no enemy crosshair.
		isEnemyDetected = false;
		for (int i=0; i<hits.Length; i++) {
			RaycastHit hit = hits[i];
			if (hit.collider) {
				// Layers 26, 10 and 19 end the scan with no detection, so a criminal behind them
				// stays hidden; a "Criminal" collider on other layers is passed over.
				if (hit.collider.gameObject.layer == 26) {
					isEnemyDetected = false;
					break;
				}
				if (hit.collider.name.Contains("Criminal")) {
					if (hit.collider.gameObject.layer == 13 || hit.collider.gameObject.layer == 27) {
						isEnemyDetected = true;
						break;
					}
					
				}
				if (hit.collider.gameObject.layer == 10) {
					isEnemyDetected = false;
					break;
				}
				if (hit.collider.gameObject.layer == 19) {
					isEnemyDetected = false;
					break;
				}

			}
		}
			
		fpsPlayer.ChangeCrossHair (isEnemyDetected);	
	}
}
