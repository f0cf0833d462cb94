//play and pause menu during the game

using UnityEngine;
using UnityEngine.UI;

public class pause_menu : MonoBehaviour {
	
	private AsyncOperation ao;

	private GameObject pauseMenu;
	private bool paused;
	private bool muted;

	[SerializeField]
	private Text muteText;
	private playerScript rockyScript;
	
	// Use this for initialization
	void Start () {
		paused = false;
		// GameObject.Find sees only active objects, so PauseMenu must start active. The first
		// Update hides it.
		pauseMenu = GameObject.Find ("PauseMenu");
		rockyScript = FindObjectOfType<playerScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		//on keydown
		if (Input.GetKeyDown (KeyCode.Escape))
			paused = !paused;
		
		// Applied every frame from the flag, so Resume and onPause only flip it and the next
		// Update does the rest.
		if (paused){
			// At timeScale 0 physics and scaled waits stop, but Update keeps running, so Escape
			// still works.
			Time.timeScale = 0;
			rockyScript.gamepaused = true;
			pauseMenu.SetActive (true);
		}else if (!paused){
			Time.timeScale = 1;
			rockyScript.gamepaused = false;
			pauseMenu.SetActive (false);
		}

	}

	public void Resume() {
		paused = false;
	}

	public void Quit() {
		Application.Quit();
	}

	public void mainMenu() {
		// Leaves timeScale as it is. menuScreen and loadingScreen set it back to 1 in Start.
		Application.LoadLevel (4);
	}

	public void onPause(){
		paused = !paused;
	}
}
