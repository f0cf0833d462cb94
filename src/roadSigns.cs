/*
 * Spawns a random signCollection prefab at signSpawnPoint as a child, then each frame moves every
 * child left at signSpeed and destroys those past x -100. A countdown from 1 drops by deltaTime
 * times frequency, so frequency 0.5 spawns a sign about every 2 seconds.
 */
using UnityEngine;

public class roadSigns : MonoBehaviour {

	public GameObject[] signCollection;
	private float counter;

	//spawn road signs at a regular interval
	public float signSpeed = 0.4f;
	public float frequency = 0.5f;
	
	public Transform signSpawnPoint;
	// Use this for initialization
	void Start () {
		generateSign ();
	}
	
	// Update is called once per frame
	void Update () {
		if (counter <= 0) {
			generateSign();
		} else {
			counter -= Time.deltaTime * frequency;
		}
		
		GameObject currentSign;
		for (int i = 0; i < transform.childCount; i++) {
			currentSign = transform.GetChild(i).gameObject;
			ScrollSign(currentSign);
			if (currentSign.transform.position.x <= -100.0f) {
				Destroy(currentSign);
			}
		}
	}
	
	private void ScrollSign(GameObject currentSign) {
		currentSign.transform.position -= Vector3.right * (signSpeed * Time.deltaTime);
	}
	
	private void generateSign() {
		GameObject newSign =
			Instantiate(signCollection[Random.Range(0, signCollection.Length)],
			            signSpawnPoint.position,
			            Quaternion.identity) as GameObject;
		newSign.transform.parent = transform;
		// Resetting to 1 restarts the countdown to the next sign.
		counter = 1.0f;
	}
}
