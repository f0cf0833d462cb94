using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the running score and a top-three table in PlayerPrefs under "highscoreA" (best),
/// "highscoreB" and "highscoreC".
/// </summary>
public class ScoreManager : MonoBehaviour {

	public Text curerntPoints;
	public Text highscore;
	public AudioSource diamondCollect;
	public AudioSource hundred;
	public float score;
	public bool playing = true;

	private float highScoreA = 0;
	private float highScoreB = 0;
	private float highScoreC = 0;
	// this run's place in the table, 1 (A) to 3 (C), or 4 while it holds none
	private int place = 4;
	private int lastHundred = 0;

	public float pointsPerSecond;

	// Use this for initialization
	void Start () {
		highscore.text = "" + highScoreA;
		highScoreA = PlayerPrefs.GetFloat ("highscoreA");
	}
	
	// Update is called once per frame
	void Update () {
		if(playing == true) {
			//incrimenting the scoring system by assigning points after every assigned time intervel
			score += pointsPerSecond * Time.deltaTime;
		}

		// Plays once for each hundred the whole score reaches; score > 10 rules out 0.
		if((((int) score) % 100) == 0 && score > 10 && ((int) score) != lastHundred){
			hundred.Play ();
			lastHundred = (int) score;
		}

		curerntPoints.text = "" +((int)score);
		highscore.text = "" + ((int)highScoreA);

		arrangePoints (score);
	}

	//add points on collecting biscuits
	public void addPoints (float points){
		diamondCollect.Play ();
		this.score += points;
	}

	// set high scores
	public void arrangePoints (float current_score) {
		highScoreB = PlayerPrefs.GetFloat ("highscoreB");
		highScoreC = PlayerPrefs.GetFloat ("highscoreC");

		// Called every frame with the live score, and all comparisons are strict, so a score equal
		// to a stored entry changes nothing.
		if (current_score > highScoreC && current_score < highScoreB && current_score < highScoreA) {
			PlayerPrefs.SetFloat ("highscoreC", current_score);
			place = 3;
		} else if (current_score > highScoreC && current_score > highScoreB && current_score < highScoreA) {
			// The entries passed move down one place, and this run's own lower entry is dropped.
			if (place > 2)
				PlayerPrefs.SetFloat ("highscoreC", highScoreB);
			PlayerPrefs.SetFloat ("highscoreB", current_score);
			place = 2;
		} else if (current_score > highScoreC && current_score > highScoreB && current_score > highScoreA) {
			if (place > 2)
				PlayerPrefs.SetFloat ("highscoreC", highScoreB);
			if (place > 1)
				PlayerPrefs.SetFloat ("highscoreB", highScoreA);
			PlayerPrefs.SetFloat ("highscoreA", current_score);
			place = 1;
			// Read back so the label and the next comparisons use the new best.
			highScoreA = PlayerPrefs.GetFloat ("highscoreA");
		}
	}
}
