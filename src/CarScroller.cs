using UnityEngine;

public class CarScroller : MonoBehaviour {

	private levelManager lm;

	public GameObject[] carCollection;

	private float counter;

	//increase frequency & scroll speed as level progresses
	public float carSpeed = 20.0f;
	public float frequency = 0.185f;

	public Transform carSpawnPoint;

	public biscuitGenerator bGen;

	// Use this for initialization
	void Start () {
		bGen = FindObjectOfType<biscuitGenerator> ();
		lm = FindObjectOfType<levelManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		//increment frequency over time, increase if speed id below 70
		if (carSpeed < 70.0f) {
			// Rises 0.0025 per frame, not per second, until 70. Frequency follows at speed /
			// 100.108, e.g. 20 gives about 0.2 and 70 about 0.7.
			carSpeed += 0.0025f;
			frequency = carSpeed / 100.108f;
		}

		if (counter <= 0) {
			GenerateRandomCar();
		} else {
			// Each car resets counter to 1, so the gap is 1 / frequency seconds: about 5 s at
			// speed 20 and 1.4 s at 70.
			counter -= Time.deltaTime * frequency;
		}

		GameObject currentVehicle;
		for (int i = 0; i < transform.childCount; i++) {
			currentVehicle = transform.GetChild(i).gameObject;
			ScrollCar(currentVehicle);
			if (currentVehicle.transform.position.x <= -200.0f) {
				// Destroy takes effect at the end of the frame, so the child indices stay valid
				// for the rest of this loop.
				Destroy(currentVehicle);
			}
		}
	}

	//move the on-coming cars to the left
	private void ScrollCar(GameObject currentVehicle) {
		currentVehicle.transform.position -= Vector3.right * (carSpeed * Time.deltaTime);
	}

	private void GenerateRandomCar() {
		// carCollection must not be empty. The int Random.Range excludes its upper bound.
		GameObject newvehicle =
			Instantiate(carCollection[Random.Range(0, carCollection.Length)],
			            carSpawnPoint.position,
			            Quaternion.identity) as GameObject;
		newvehicle.transform.parent = transform;
		bGen.SpawnBiscuits (carSpawnPoint.position);
		counter = 1.0f;
	}
}
