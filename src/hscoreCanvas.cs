//load the high score screen

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buttons on the high score screen. Back loads build index 1, and share goes through the
/// ShareScreenshot found at start.
/// </summary>
public class hscoreCanvas : MonoBehaviour {

	//a share button
	public Image buttonShare;

	private bool isProcessing = false;

	//Text on a share message
	public string extraMessage;

	private ShareScreenshot screenshotSharer;
	
	// Use this for initialization
	void Start () {
		//find the screenshot sharer
		screenshotSharer = FindObjectOfType<ShareScreenshot>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void backToMain(){
		Application.LoadLevel(1);
	}

	// share a screenshot of the score
	public void share_score(){
		// FindObjectOfType returns null when the scene has no ShareScreenshot.
		screenshotSharer.shareScreenshot();
	}
}
