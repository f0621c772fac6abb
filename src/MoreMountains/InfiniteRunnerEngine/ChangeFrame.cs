/*
 * Trigger zone that acts when the player enters. It can show a notification through the player's
 * ChallengeManager, switches the player's sprite animation to frame and can set its scale, and
 * activates the listed objects when dropoff is set. It then destroys itself, so it fires once.
 */
using UnityEngine;
using SimpleSQL;
using System.Collections.Generic;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;
using UnityEngine.UI;
using DoozyUI;
namespace MoreMountains.InfiniteRunnerEngine
{
	public class ChangeFrame  : MonoBehaviour
	{
		public int frame;
		SpriteManager sm;
		ChallengeManager cm;
		public Sprite icon;
		public string message;
		public bool dropoff;
		public bool showMessage = true;
		public List<GameObject> go;
		public bool scaleImage;
		public Vector3 scale;

		void Start(){

		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			// Objects not tagged Player are ignored, and the zone stays in place.
			if (other.CompareTag("Player"))
			{
				if (showMessage) {
					cm = other.gameObject.GetComponent<ChallengeManager> ();
					cm.NotificationWindow(message,1.5f,icon);

				}

				changeFrame (other.gameObject);
				if(dropoff){
					foreach(GameObject obj_go in go){
					
						obj_go.SetActive (true);
					}
				}
				Destroy (gameObject);
			}
		}
		void changeFrame (GameObject player){
			sm = player.gameObject.GetComponent<SpriteManager> ();
			sm.setAnimation (frame);
			if (scaleImage) {
				player.gameObject.transform.localScale = scale;
			}


			}


		// Update is called once per frame
		void Update () {
			
		}
	}

}
