using UnityEngine;
using MoreMountains.Tools;


namespace MoreMountains.InfiniteRunnerEngine
{	
	public class fireButton : MonoBehaviour
	{
		public float _lastJumpTime;
		public float CooldownBetweenJumps = 5f;
		
	
		// Use this for initialization
		void Start ()
		{
			// Records the start time in _lastJumpTime.
			_lastJumpTime = UnityEngine.Time.time;
		}
		public void fireBomb()
		{
			// Only sets the "throw" animator flag on the first playable character.
			LevelManager.Instance.CurrentPlayableCharacters[0].GetComponent<Animator>().SetBool("throw", true);
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
	}
}
