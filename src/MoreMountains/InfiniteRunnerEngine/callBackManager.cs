/*
 * runAction activates every direct child of this object, but only while the game status is
 * ObjectiveComplete, and otherwise does nothing. Deeper descendants are not touched.
 */
using UnityEngine;
using MoreMountains.Tools;
using System.Collections.Generic;

namespace MoreMountains.InfiniteRunnerEngine{
	public class callBackManager : MonoBehaviour {
		public List<GameObject> go;
		// Use this for initialization
		void Start () {
			
		}
		public void runAction()
		{
			if(GameManager.Instance.Status == GameManager.GameStatus.ObjectiveComplete)
			{
				foreach (Transform child in this.transform)
				{
					child.gameObject.SetActive(true);
				}

			}

		}
		// Update is called once per frame
		void Update () {
		
		}
	}
}
