/*
 * Speed pickup that acts when the player enters. It shows sprite frame 1 if the player is on frame
 * 0, and pauses the Police-tagged object's movement for two seconds if one exists. It then
 * multiplies level speed by speedUpAmount for speedUpDuration and destroys itself.
 */
using UnityEngine;
using MoreMountains.Tools;
namespace MoreMountains.InfiniteRunnerEngine{
	public class TempSpeedUp : MonoBehaviour {
		public float speedUpAmount;
		public float speedUpDuration;
		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{
				SpriteManager sm = other.GetComponent<SpriteManager> ();
				if(sm.currentFrame == 0){
					sm.setAnimation(1);
				}
				GameObject police = GameObject.FindGameObjectWithTag("Police");
				if (police != null) {
					police.GetComponent<MovePoliceLogic> ().pauseMovement (2f);
				} 
				LevelManager.Instance.TemporarilyMultiplySpeed(speedUpAmount, speedUpDuration);
				Destroy (this.gameObject);
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
