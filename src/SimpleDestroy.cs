using UnityEngine;

public class SimpleDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Meant to be called from outside, for example by an animation event.
	/// </summary>
	public void destroyObject()
	{
		Destroy (this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
