using UnityEngine;
/// <summary>
/// Turns on every direct child of the player when the player enters this trigger.
/// </summary>
public class ShowBazooka : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Player"))
		{
			foreach (Transform child in other.transform)
			{
				child.gameObject.SetActive(true);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
