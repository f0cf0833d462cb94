//containes the list of level properties

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// When playerScript sets wasted, swaps the player for a ragdoll, stops the scrolling and reloads
/// the scene after 1.5 s.
/// </summary>
public class levelManager : MonoBehaviour {

	public GameObject rocky;
	public GameObject rockRB;
	public bool wasted = false;

	//a sound effect on wasted
	public AudioSource yelp;

	//reference the changing environment(roads, sky-boxes, hills, buildings)
	private sky_scroll curbController;
	private road_scroll roadController;
	private skyChanger skyController;
	private roadSigns signScroller;
	private ScoreManager scoreMgr;
	private bgHill_Scroll hill_scroll;
	private building_scroll build_scroll;
	private bg_scroll bg_scroll;
	
	// Use this for initialization
	void Start () {
		curbController = FindObjectOfType<sky_scroll> ();
		skyController = FindObjectOfType<skyChanger> ();
		signScroller = FindObjectOfType<roadSigns> ();
		roadController = FindObjectOfType<road_scroll> ();
		scoreMgr = FindObjectOfType<ScoreManager> ();
		hill_scroll = FindObjectOfType<bgHill_Scroll> ();
		build_scroll = FindObjectOfType<building_scroll> ();
		bg_scroll = FindObjectOfType<bg_scroll> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (wasted) {

			onWasted();
			StartCoroutine(processTask());
			// Cleared in the same frame so the crash is handled only once.
			wasted = false;
			// The argument only scales the sky and sign speeds. Everything else is stopped
			// whatever value is passed.
			setScrollSpeed(0);
		}
	}

	public void setScrollSpeed(float speed) {
		//pauses the components on wasted
		scoreMgr.playing = false;
		skyController.speed *= speed;
		signScroller.signSpeed *= speed;
		curbController.moving = false;
		roadController.moving = false;
		hill_scroll.moving = false;
		build_scroll.moving = false;
		bg_scroll.moving = false;

	}

	public void onWasted(){
		Destroy (rocky); //destroy the character

		//spawn a ragdoll of rocky dying
		Instantiate (rockRB, rocky.transform.position, Quaternion.identity);
		yelp.Play ();
	}

	private IEnumerator processTask() {
		yield return new WaitForSeconds(1.5f);
		//yield on wasted even after 1.5s reset the screen 
		Application.LoadLevel(Application.loadedLevel);
		scoreMgr.score = 0;
	}
}
