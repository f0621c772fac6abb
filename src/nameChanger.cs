using UnityEngine;

public class nameChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the maximum, so the suffix runs from 0 to 999999;
		// collisions stay possible.
		gameObject.name = gameObject.name + "_" + Random.Range (0, 1000000);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
