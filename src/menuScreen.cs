using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class menuScreen : MonoBehaviour {

	private AsyncOperation ao;

	public AudioSource bark;
		
	// Use this for initialization
	void Start () {
		// WaitForSeconds in loading() uses scaled time and would never finish if timeScale were
		// still 0 from the pause menu.
		Time.timeScale = 1;
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	//called on click on button play
	public void Play(){
		this.bark.Play ();
		StartCoroutine (loading ());
	}

	public void Exit(){
		Application.Quit ();
	}

	public void onHighscore(){
		// go to high score screen
		Application.LoadLevel (5);
	}

	public void onAbout(){
		Application.LoadLevel (6);

	}

	private IEnumerator loading() {
		// The bark plays during this 1.5 s wait before loading starts.
		yield return new WaitForSeconds(1.5f);
		ao = Application.LoadLevelAsync("loading");
		ao.allowSceneActivation = false;
		while(ao.isDone == false){
			// Progress stops at 0.9 while activation is held back, so this is the only point where
			// the switch is allowed.
			if(ao.progress == 0.9f){
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
