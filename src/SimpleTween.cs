using UnityEngine;

public class SimpleTween : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Swings 5 units left and back forever on a 15-second ping-pong with spring easing.
		iTween.MoveBy(gameObject,iTween.Hash("name","vibrate","x",-5,"easeType","spring","loopType","pingPong","time",15.0f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
