//the first scene manager

using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	// load the game level 
	public void Play(){
		// Loaded by name, so "testRun" must be in the build settings.
		Application.LoadLevel ("testRun");
	}

	public void Exit(){
		Application.Quit ();
	}

	public void onAbout(){
		Application.LoadLevel (6);
	}
}
