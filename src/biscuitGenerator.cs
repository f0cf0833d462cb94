//spawn biscuits in a row of five around a given start point
//allows a configurable gap between two consecutive biscuits


using UnityEngine;

/// <summary>
/// Lays out five pooled biscuits at start x, x - d, x + d, x + 2d and x + 3d. With d = 2 and x = 10
/// that gives 8, 10, 12, 14, 16.
/// </summary>
public class biscuitGenerator : MonoBehaviour {

	// object that references an item from a pool of biscoots
	public BiscuitPooler biscuitPool;

	//how far between each biscoot
	public float distanceBetweenBiscuits;

	// biscoot speed
	private float carSpeed;

	private CarScroller scroll;

	private GameObject biscuit;
	private GameObject biscuitII;
	private GameObject biscuitIII;
	private GameObject biscuit4;
	private GameObject biscuit5; 

	// Use this for initialization
	void Start(){
		scroll = FindObjectOfType<CarScroller> ();
		// Copied once here, so the biscuits keep the car speed from scene start even as
		// CarScroller raises carSpeed.
		carSpeed = scroll.carSpeed;
	}

	//spawn biscuits
	public void SpawnBiscuits(Vector3 startPosition){

		if(this.biscuitPool.GetPooledObject() != null)
		{
			this.biscuit = this.biscuitPool.GetPooledObject ();

			this.biscuit.transform.position = startPosition;
			// Each biscuit must be active before the next GetPooledObject call, or the pool
			// returns the same inactive object again.
			this.biscuit.SetActive (true);

			//initialize a biscuit x which is the inital
			this.biscuitII = this.biscuitPool.GetPooledObject ();
			//assign it a value with respect to the inital
			this.biscuitII.transform.position = new Vector3 (startPosition.x - distanceBetweenBiscuits, startPosition.y, startPosition.z);
			this.biscuitII.SetActive (true);


			this.biscuitIII = this.biscuitPool.GetPooledObject ();
			//assign it a value with respect to the inital
			this.biscuitIII.transform.position = new Vector3 (startPosition.x + distanceBetweenBiscuits, startPosition.y, startPosition.z);
			this.biscuitIII.SetActive (true);


			this.biscuit4 = this.biscuitPool.GetPooledObject ();
			//assign it a value with respect to the inital
			this.biscuit4.transform.position = new Vector3 (startPosition.x + distanceBetweenBiscuits*2, startPosition.y, startPosition.z);
			this.biscuit4.SetActive (true);


			this.biscuit5 = this.biscuitPool.GetPooledObject ();
			//assign it a value with respect to the inital
			this.biscuit5.transform.position = new Vector3 (startPosition.x + distanceBetweenBiscuits*3, startPosition.y, startPosition.z);
			this.biscuit5.SetActive (true);
		}

	}

	// Update is called once per frame
	void Update () {	
		
		//move the biscuit toward the left (car)

		if(this.biscuit!=null)
			this.biscuit.transform.position -= Vector3.right * (this.carSpeed*Time.deltaTime);

		// The fields stay null until the first spawn. Only the five from the latest SpawnBiscuits
		// call are moved.
		if(biscuitII!=null)
			this.biscuitII.transform.position -= Vector3.right * (this.carSpeed*Time.deltaTime);
		if(biscuitIII!=null)
			this.biscuitIII.transform.position -= Vector3.right * (this.carSpeed*Time.deltaTime);
		if(this.biscuit4!=null)
			this.biscuit4.transform.position -= Vector3.right * (this.carSpeed*Time.deltaTime);
		if(this.biscuit5!=null)
			this.biscuit5.transform.position -= Vector3.right * (this.carSpeed*Time.deltaTime);
		
	}
}
