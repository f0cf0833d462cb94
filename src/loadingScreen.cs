using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class loadingScreen : MonoBehaviour {

	//reference to the asycn loading of the level
	private AsyncOperation ao;

	public string scene;

	// Use this for initialization
	void Start () {
		// Sets time back to normal, since the pause menu leaves it at 0 and the WaitForSeconds
		// below uses scaled time.
		Time.timeScale = 1;
		StartCoroutine (loadGame ());
	}

	// Update is called once per frame
	void Update () {

	}

	private IEnumerator loadGame() {

		yield return new WaitForSeconds(1);
		//slowly load the level to be loaded next in the ao or unit async operation
		ao = Application.LoadLevelAsync (scene);
		//prevent immediate execution of the level once its loaded 
		ao.allowSceneActivation = false;

		//check for the unit async operation to be completed 
		while(ao.isDone == false){
			//once loading reaches 90%, good to go start the level
			if(ao.progress == 0.9f){
				// While activation is held back, progress stops at 0.9, so this equality is what
				// lets the scene switch.
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
