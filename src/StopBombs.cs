using UnityEngine;

/// <summary>
/// Only logs when a Mafia-tagged collider enters; no other effect.
/// </summary>
public class StopBombs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Mafia"))
		{
			Debug.Log ("stopbombs");
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
