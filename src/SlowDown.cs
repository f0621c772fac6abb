using UnityEngine;

/// <summary>
/// Holds only data: a slow-down amount and a time penalty.
/// </summary>
public class SlowDown : MonoBehaviour {

	public float slowDown;
	public float timePenalty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
