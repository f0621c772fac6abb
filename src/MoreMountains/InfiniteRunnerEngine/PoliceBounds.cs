/*
 * Halts any object named exactly Police that enters this trigger by setting its MovingObject speed
 * to zero; the match is by name, not by tag.
 */
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{	
	public class PoliceBounds : MonoBehaviour
	{
		private MovingObject mo;
	
		// Use this for initialization
		void Start ()
		{
		
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if (other.name == "Police") {

				mo = other.GetComponent<MovingObject>();
				mo.Speed = 0f;
			}
		}

	
		void Update ()
		{
		
		}
	}
}
