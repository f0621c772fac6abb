using UnityEngine;
/// <summary>
/// Logs the box collider's bounds at start, for debugging only.
/// </summary>
public class Tester : MonoBehaviour {

	// Use this for initialization
	void Start () {
	string  goName = "the bounds of " + gameObject.name;
		BoxCollider2D bc = gameObject.GetComponent<BoxCollider2D> ();
		Debug.Log (goName + bc.bounds);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
