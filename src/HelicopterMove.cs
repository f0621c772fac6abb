using UnityEngine;
using MoreMountains.InfiniteRunnerEngine;

public class HelicopterMove : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	runBack ();
	}

	void runBack(){
		// Integer Range excludes the top, so delays are 1 to 4 seconds.
		float delay = Random.Range (1, 5);
		// The helicopter shuttles between x -35 and 25, each leg 9 seconds after a random pause.
		LeanTween.moveX (gameObject, -35.0f, 9.0f).setDelay(delay).setOnComplete(runForward);
	}

	void runForward (){
		float delay = Random.Range (1, 5);
		LeanTween.moveX (gameObject, 25.0f, 9.0f).setDelay(delay).setOnComplete(runBack);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
