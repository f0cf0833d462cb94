using UnityEngine;
using UnityEngine.UI;

public class scoreLoader : MonoBehaviour {

	public Text A;
	public Text B;
	public Text C;

	// Use this for initialization
	void Start () {
		// Stored as floats and shown truncated, e.g. 123.9 shows as 123. A missing key shows 0.
		A.text = "" + (int) PlayerPrefs.GetFloat ("highscoreA");
		B.text = "" + (int) PlayerPrefs.GetFloat ("highscoreB");
		C.text = "" + (int) PlayerPrefs.GetFloat ("highscoreC");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
