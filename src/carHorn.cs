using UnityEngine;

public class carHorn : MonoBehaviour {

	private carMovement movement;
	public AudioSource hornX;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sounds the horn when the object tagged "Rocky" enters this trigger.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll){
		if (coll.gameObject.tag == "Rocky") {
			hornX.Play();
		}
	}
}
