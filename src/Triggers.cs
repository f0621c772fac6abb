using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On player entry, gives each listed object to physics and turns on its hinge joint.
/// </summary>
public class Triggers : MonoBehaviour {

	public List<GameObject> hinge;
	Rigidbody2D rb;
	HingeJoint2D hj;
	// Use this for initialization
	void Start () {
		
	}
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Player"))
		{
			foreach (GameObject go in hinge)
			{
				// Every listed object needs both a Rigidbody2D and a HingeJoint2D.
				go.GetComponent<Rigidbody2D> ().isKinematic = false;
				go.GetComponent<HingeJoint2D> ().enabled = true;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
