using UnityEngine;

public class SwipeManager : MonoBehaviour {

	public Vector3 touchPosition;

	/// <summary>
	/// A vertical drag must be longer than 100 pixels to count as a swipe.
	/// </summary>
	private float swipeResistanceY = 100f;

	//a static private reference return on invoking the SwipeManager class
	private static SwipeManager instance;

	//a public get method to return an instance
	public static SwipeManager Instance  {
		get {
			return instance;
		}
	}

	public SwipeDirection Direction{
		get;
		set;
	}

	// Use this for initialization
	void Start () {
		// Instance stays null until this Start has run.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		//initial
		Direction = SwipeDirection.None;

		if (Input.GetMouseButtonDown (0)) {
			touchPosition = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0)) {
			var deltasSwipe  = (touchPosition - Input.mousePosition);
			if(Mathf.Abs(deltasSwipe .y)> swipeResistanceY) {
				// Screen y grows upward, so start minus end below zero means an upward drag.
				Direction  |= (deltasSwipe .y < 0) ? SwipeDirection.Up : SwipeDirection.Down;
			}
		}
	}

	public bool isSwipingDirection(SwipeDirection dir){
		bool result = false;
		if (dir == this.Direction) {
			result = true;
		}

		return result;
	}
}
