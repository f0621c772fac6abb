using UnityEngine;
using MoreMountains.Tools;
using SimpleSQL;

namespace MoreMountains.InfiniteRunnerEngine{
	public class fireBazookaButton : MonoBehaviour {

		// Use this for initialization
		void Start () {
		}
		/// <summary>
		/// Needs a fireBazooka component on the first playable character.
		/// </summary>
		public void fireBazookaButtonAction()
		{
			LevelManager.Instance.CurrentPlayableCharacters[0].GetComponent<fireBazooka>().spawnBazookaMissle();
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
