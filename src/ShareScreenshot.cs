//share a screenshot of the screen through the phone's share sheet

using UnityEngine;
using System.Collections;

public class ShareScreenshot : MonoBehaviour {

	/// <summary>
	/// Runs the capture as a coroutine so that the wait for the screenshot file can span a frame.
	/// </summary>
	public void shareScreenshot() {
		StartCoroutine (captureAndShare ());
	}

	private IEnumerator captureAndShare() {
		string fileName = "screenshot.png";
		Application.CaptureScreenshot (fileName);
		//the file is written at the end of the frame
		yield return null;
		// This path has to match where CaptureScreenshot puts a bare file name, or the share would
		// point at no file.
		string path = Application.persistentDataPath + "/" + fileName;

		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", "android.intent.action.SEND");
		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + path);
		intentObject.Call<AndroidJavaObject> ("putExtra", "android.intent.extra.STREAM", uriObject);
		intentObject.Call<AndroidJavaObject> ("setType", "image/png");

		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		// The send intent is started from Unity's running activity.
		currentActivity.Call ("startActivity", intentObject);
	}
}
