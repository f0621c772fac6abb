/*
 * When an object with the configured tag enters, deactivates go if hide is set, or activates it if
 * hide is cleared.
 */
using UnityEngine;
namespace MoreMountains.InfiniteRunnerEngine{
	public class SimpleHide : MonoBehaviour {
		public GameObject go;
		public bool hide = true;
		public string tag = "Player";
		public bool dropOff;
		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag(tag))
			{
				if(hide){
				go.SetActive(false);
				}else{
					go.SetActive(true);
				}
				// dropOff applies only with the Player tag, and it resets that player's sprite to
				// frame 0.
				if (dropOff && tag == "Player") {
					other.gameObject.GetComponent<SpriteManager> ().setAnimation (0);
				}
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
