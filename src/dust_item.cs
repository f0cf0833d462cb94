using UnityEngine;

public class dust_item : MonoBehaviour {

	private playerScript pscript;
	public float dust_speed;
	private bool game_paused;
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 0.3f); //automatically destroy dust particles after .3 s
		pscript = FindObjectOfType<playerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		game_paused = pscript.gamepaused;
		if (game_paused == false) { //when game gets paused, don't update
			// Update still runs at timeScale 0, and this step is a fixed amount per frame, so the
			// pause flag is the only thing that stops it.
			gameObject.transform.position -= new Vector3(dust_speed, 0, 0);
		}
	}
}
