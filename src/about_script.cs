using UnityEngine;

public class about_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void backToMain() {
		// Loads build index 1 here and build index 7 below.
		Application.LoadLevel (1);
	}

	public void specialThanks(){
		Application.LoadLevel (7);
	}

}
