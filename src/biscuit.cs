using UnityEngine;

public class biscuit : MonoBehaviour {

	private ScoreManager scoreManager;
	// Use this for initialization
	void Start () {
		scoreManager = FindObjectOfType<ScoreManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D coll){
		// Only the object tagged "Rocky" collects. Deactivating the biscuit lets the pool hand it
		// out again.
		if(coll.gameObject.tag == "Rocky"){
			scoreManager.addPoints (10);
			gameObject.SetActive (false);
		}
	}
}
