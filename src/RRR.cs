using UnityEngine;

public class RRR : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
		// Removed after 300 seconds wherever it has moved to.
		Destroy (gameObject, 300f);
	}
	
	// Update is called once per frame
	void Update () {
		//move to the right
		gameObject.transform.position += Vector3.right * (speed * Time.deltaTime);
	}
}
