using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine{
	/// <summary>
	/// Plays its clip as persistent music at volume 0.7, ignoring the global music setting.
	/// </summary>
	public class Sounds : MonoBehaviour {

		public AudioClip sound;
		// Use this for initialization
		void Start () {
			EazyTools.SoundManager.SoundManager.PlayMusic (sound, 0.7f,loop:false,persistent:true);
		}
		
		// Update is called once per frame
		void Update () {
	
		}
	}
}
