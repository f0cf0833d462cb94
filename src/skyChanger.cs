//scrolls the sky

using UnityEngine;

public class skyChanger : MonoBehaviour {

	public float speed = 0.1F;
	private float offset;

	void Start() {
	}

	void Update() {
		// Added up frame by frame, so at speed 0 the sky stays where it is.
		offset += speed * Time.deltaTime;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0);
	}
}
