using UnityEngine;
namespace MoreMountains.InfiniteRunnerEngine{
	public class Vibrate : MonoBehaviour {
		public float vibrateAmount = 0.3f;
		// Use this for initialization
		void Start () {
			// Endless vertical ping-pong shake, 0.3 units each way by default, every 0.3 seconds.
			iTween.MoveBy(gameObject,iTween.Hash("name","vibrate","y",vibrateAmount,"easeType","spring","loopType","pingPong","time",.3f));
		}
		
		// Update is called once per frame
		void Update () {
	
		}
	}
}
