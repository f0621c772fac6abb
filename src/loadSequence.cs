/*
 * After waitTimeAmount seconds, tweens this object to x = moveToX over time seconds with a spring
 * ease.
 */
using UnityEngine;
using System.Collections;

public class loadSequence : MonoBehaviour {
	public GameObject go;
	public float moveToX;
	public float time;
	private IEnumerator coroutine;
	public float waitTimeAmount;
	// Use this for initialization
	void Start () {
	coroutine = waitTime (waitTimeAmount); 
	StartCoroutine(coroutine);
	}
	void runAction()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("name","move","x", moveToX,"easeType","spring","loopType","none","time",time));
	}
	private IEnumerator waitTime(float waitTimeAmount)
	{
		while(true)
		{
			// The loop then repeats the same tween every waitTimeAmount seconds while the
			// component runs.
			yield return new WaitForSeconds (waitTimeAmount);
			runAction ();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
