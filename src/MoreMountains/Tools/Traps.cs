using UnityEngine;
using System;
using System.Collections.Generic;

namespace MoreMountains.Tools{
	/// <summary>
	/// The axis a trap moves along.
	/// </summary>
	public enum direction { x, y, z }
	/// <summary>
	/// The direction field's value is passed as the iTween hash key, so it must turn into a key
	/// iTween accepts.
	/// </summary>
	[Serializable]
	public class TrapObject : MonoBehaviour
	{
		public float duration;
		public float directionAmount;
		public direction direction;

		public void runAction()
		{
			iTween.MoveBy (this.gameObject, iTween.Hash ("name", this.name, direction, directionAmount, "easeType", "spring", "loopType", "none", "time", duration));
		}

	}
	public class Traps : MonoBehaviour {
		public List<TrapObject> trapObjects;

		// Use this for initialization
		void Start () {

		}
		/// <summary>
		/// Fires every listed trap at once; null entries are skipped.
		/// </summary>
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{


				foreach (TrapObject to in trapObjects)
				{
					
					if(to != null){

						to.runAction ();
					}

				}
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
