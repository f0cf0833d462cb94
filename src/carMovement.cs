using UnityEngine;

public class carMovement : MonoBehaviour {

	public bool horn;

	public AudioSource cHorn;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// While horn is true, Play is called every frame, which restarts the clip each time.
		if (horn) {
			cHorn.Play();
		}
		
	}
}
