using UnityEngine;
using System.Collections;

public class fishLogo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (fromLogo ());
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private IEnumerator fromLogo() {
		// After four seconds, loads the scene at build index 4.
		yield return new WaitForSeconds(4);
		Application.LoadLevel(4);
	}
}
