using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reuses inactive objects. An object counts as free only while inactive, so callers must activate
/// it before asking again.
/// </summary>
public class BiscuitPooler : MonoBehaviour{

	public GameObject pooledObject;

	public int pooledAmount;

	private List<GameObject> pooledObjects;

	// Use this for initialization
	void Start()
	{
		this.pooledObjects = new List<GameObject> ();

		for(int i=0;i<pooledAmount;i++)
		{
			GameObject obj = (GameObject)Instantiate (this.pooledObject);
			obj.SetActive (false);
			this.pooledObjects.Add (obj);
		}
	}

	//use an object from the pulled objects
	public GameObject GetPooledObject()
	{
		for(int i=0;i<pooledObjects.Count;i++)
		{
			if(pooledObjects[i].activeInHierarchy == false){
				return pooledObjects[i];
			}
		}

		// When every object is active the pool grows by one, so this method never returns null.
		GameObject obj = (GameObject) Instantiate(this.pooledObject);
		obj.SetActive (false);
		pooledObjects.Add (obj);
		return obj;
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
