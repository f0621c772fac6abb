/*
 * Each frame shows the distance from the first playable character to object02, halved and rounded,
 * as "message: Nm".
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleSQL;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class Distance : MonoBehaviour 
	{
		PlayableCharacter player;
		public GameObject object02;
		public float distance;
		public Text distanceText;
		public string message;
		public bool chase;
		// Use this for initialization
		void Start () 
		{
			
		}
		public void getDistance(){
			if (LevelManager.Instance.CurrentPlayableCharacters.Count > 0) {
				player = LevelManager.Instance.CurrentPlayableCharacters [0];
				distance = Vector3.Distance (player.transform.position,object02.transform.position);
				// A distance of 100 units displays as 50m.
				distanceText.text = message + ": " + Mathf.Round(distance/2) + "m";
				// In chase mode the text takes one colour while the gap is over 140 units (shown
				// as 70m) and another at 140 units or less.
				if (chase) {
					if (distance > 140) {
						distanceText.color = new Color (12.0f / 255.0f, 101.0f / 255.0f, 48.0f / 255.0f);
					} else {
						distanceText.color = new Color (208.0f / 255.0f, 8.0f / 255.0f, 20.0f / 255.0f);
					}
				}
			}
		}

		// Update is called once per frame
		void Update () 
		{
			getDistance ();
		}
	}
}
