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

		// Plays on every frame the whole score is a multiple of 100, e.g. anywhere from 100.0 to
		// 100.99; score > 10 rules out 0.
		if((((int) score) % 100) == 0 && score > 10){
			hundred.Play ();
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
		} else if (current_score > highScoreC && current_score > highScoreB && current_score < highScoreA) {
			PlayerPrefs.SetFloat ("highscoreB", current_score);
		} else if (current_score > highScoreC && current_score > highScoreB && current_score > highScoreA) {
			PlayerPrefs.SetFloat ("highscoreA", current_score);
			// Read back so the label and the next comparisons use the new best.
			highScoreA = PlayerPrefs.GetFloat ("highscoreA");
		}
	}
}
