using UnityEngine;
using System.Collections;

/// <summary>
/// Tap to jump, tap again in the air for one fixed extra push, press "c" to slide for 0.35 s with a
/// shorter collider.
/// </summary>
public class playerScript : MonoBehaviour {
	public float jumpForce = 0.7f;
	private Animator rockyAnimator;
	public bool gamepaused = false;
	private levelManager levelM;

	public AudioSource bark, carTop;

	private bool doubleJump = false;
	private bool sliding = false;

	public GameObject particle_emitter_position, dust_item;
	private BoxCollider2D boxCollider;
	public float djumpForce = 0.5f;


	private bool grounded = true;
	// Use this for initialization
	void Start () {
		//when the run screen is first invoked
		doubleJump = false;
		gamepaused = false;
		rockyAnimator = GetComponent<Animator> ();
		levelM = FindObjectOfType<levelManager> ();
		boxCollider = GetComponent<BoxCollider2D> ();
		sliding = false;
	}
	
	// called once per physics step
	void FixedUpdate () {

		//sliding & dust trails
		if (sliding) {
			// Full box 5 high at offset 0 spans y -2.5 to 2.5. This one spans -1.725 to -0.275.
			boxCollider.size = new Vector2(3.17961f, 1.45f);
			boxCollider.offset = new Vector2(0.0f, -1.0f);
			rockyAnimator.SetBool ("slide", true);
		}

		if (grounded) {
			// Spawns one dust object per physics step while on the ground. Each one removes itself
			// after 0.3 s.
			dustTrail ();
		}
	}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0))
		{
			if (this.grounded == true && gamepaused == false)
			{
				this.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, this.jumpForce), ForceMode2D.Impulse);
				this.grounded = false;
				rockyAnimator.SetBool ("jumping", true);
				this.bark.Play();
				// Allows exactly one extra jump, which is cleared on landing or when used.
				this.doubleJump = true;
			}
			//on double tap
			else if (doubleJump && gamepaused == false)
			{
				this.doubleJump = false;
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 0.8f), ForceMode2D.Impulse);
				this.bark.Play();
				//do not jump 
				this.doubleJump = false;
			}
		}


		//on key down
		if(Input.GetKeyDown("c")) {
			// one stopSlide a slide; c during a slide doesn't lengthen it
			if (!sliding)
				StartCoroutine(stopSlide ());
			sliding = true;
		}
	}


	//spawn dust trails
	void dustTrail(){
		Instantiate (dust_item, particle_emitter_position.transform.position, Quaternion.identity);
	}

	IEnumerator stopSlide() {
		yield return new WaitForSeconds(0.35f);
		//stop dive at this point
		sliding = false;
		rockyAnimator.SetBool ("slide", false);
		boxCollider.size = new Vector2(3.17961f, 5f); //regain intitial value
		boxCollider.offset = new Vector2(-0.4045365f, 0f);
	}

	//making sure on the same level as car in case of a crash
	void OnCollisionEnter2D(Collision2D coll){
		// A car roof counts as ground, so the player can land and jump again from it.
		if (coll.gameObject.tag == "ground" || coll.gameObject.tag == "car") {
			grounded = true;
			rockyAnimator.SetBool ("jumping", false);
			this.doubleJump = false;
		}
		if (coll.gameObject.tag == "car") {
			carTop.Play();
		}

		// Only colliders tagged "carHit" end the run. Tops tagged "car" can be landed on.
		if (coll.gameObject.tag == "carHit") {
			levelM.wasted = true;
		}
	}

	void OnCollisionExit2D(Collision2D coll){
		// Leaving a car top marks the player as airborne again.
		if (coll.gameObject.tag == "floor" || coll.gameObject.tag == "car") {
			grounded = false;
			rockyAnimator.SetBool ("jumping", true);
		}
	}
}
