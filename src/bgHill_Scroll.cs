// smoothly scroll hills

using UnityEngine;

public class bgHill_Scroll : MonoBehaviour {
	
	public float speed = 0.1F;
	public bool moving = true;

	void Start() {
	}

	void Update() {
		if(moving == true){
			// Offset is derived from total elapsed time, so speed 0.1 at 10 s gives offset 1.0.
			Vector2 offset = new Vector2(Time.time*speed,0);
			GetComponent<Renderer>().material.mainTextureOffset = offset;
		}
	}
}
