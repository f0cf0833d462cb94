using UnityEngine;

/// <summary>
/// Has no start-up or per-frame behaviour of its own.
/// </summary>
public class Explode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
