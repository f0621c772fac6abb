using UnityEngine;

/// <summary>
/// Hands the body to physics, letting it fall, once the player enters.
/// </summary>
public class SimpleRBFall : MonoBehaviour {

	public Rigidbody2D rb;
	// Use this for initialization
	void Start () {
	
	}
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Player"))
		{
			rb.isKinematic = false;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
