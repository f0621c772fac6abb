using UnityEngine;

public class SimpleTweenMove : MonoBehaviour {
	public float duration;
	public float amount;
	// Use this for initialization
	void Start () {
		// One spring-eased move along x by amount over duration seconds.
		iTween.MoveBy(gameObject, iTween.Hash("x", amount,"time",duration, "easeType", "spring", "loopType", "none"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
