/*
 * Flies the object back and forth between x = -60 and x = 60 with LeanTween. Each leg starts the
 * other from its completion callback and keeps its tween id, so stopTweens can cancel both
 * directions.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;

public class MafiaHelicopterMove : MonoBehaviour
{
	public int ltrID;
	public int rtlID;
	public float minTime = 5f;
	public float maxTime = 10f;

	// Use this for initialization
	void Start ()
	{
		rightToLeft ();
	}
	void rightToLeft(){
		// Each leg gets its own random duration, so the speed changes from leg to leg.
		float waitTime = UnityEngine.Random.Range(minTime, maxTime);
		rtlID = LeanTween.move (gameObject, new Vector3 (-60f , gameObject.transform.position.y, 0f), waitTime).setOnComplete (leftToRight).id;
	}
	void leftToRight(){
		float waitTime = UnityEngine.Random.Range(minTime, maxTime);
		ltrID = LeanTween.move (gameObject, new Vector3 (60f , gameObject.transform.position.y, 0f), waitTime).setOnComplete (rightToLeft).id;
	}
	public void stopTweens(){
		LeanTween.cancel(ltrID);
		LeanTween.cancel(rtlID);
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
