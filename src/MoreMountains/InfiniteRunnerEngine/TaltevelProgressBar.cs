/*
 * Counts hits from GoodBomb objects toward the hitPoints target of the first playable character's
 * ChallengeManager, shrinking a progress bar by a fixed step for each counted hit. When fire is
 * set, the first hit also activates a fire object, which may widen by expandBy on every GoodBomb
 * contact.
 */
using System;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;

namespace MoreMountains.InfiniteRunnerEngine
{	
	public class TaltevelProgressBar : MonoBehaviour
	{
	
		public GameObject progessbar;
		private ChallengeManager cm;
		private float initialScale;
		private double progressBarIncrement;
		public bool fire;
		public GameObject firePrefab;
		private bool fireEnabled;
		public bool fireExpand;
		public float expandBy = 2f;
		/// <summary>
		/// Remembers the last counted bomb, so repeated triggers from one bomb count only once in a
		/// row; ThrowBomb's numbered names keep separate bombs distinct.
		/// </summary>
		private string lastHitName = "someobject";
	
		// Use this for initialization
		void Start () {
			initialScale = progessbar.transform.localScale.x;
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if (other.CompareTag ("GoodBomb")) {
				if (fire && ! fireEnabled) {
					fireEnabled = true;
					firePrefab.SetActive (true);
				}
				if (fireEnabled == true && fireExpand) {
					firePrefab.transform.localScale = new Vector3 (firePrefab.transform.localScale.x+expandBy, firePrefab.transform.localScale.y, firePrefab.transform.localScale.z);
				}
					
				cm = LevelManager.Instance.CurrentPlayableCharacters[0].GetComponent<ChallengeManager>();
				// For example, initialScale 5 and amountToCollect 3 give 1.666..., which rounds to
				// a step of 1.7.
				progressBarIncrement = System.Math.Round(initialScale / cm.hitPoints.amountToCollect, 1);
				if (GameManager.Instance.Status == GameManager.GameStatus.GameInProgress && lastHitName != other.name && cm.hitPoints.score < cm.hitPoints.amountToCollect) {
					cm.hitPoints.score = cm.hitPoints.score + 1;
					cm.hitPointsCollisionPointsCheck ();
					// The x position moves by the same step as the scale.
					progessbar.transform.localScale = new Vector3(progessbar.transform.localScale.x - (float)progressBarIncrement, progessbar.transform.localScale.y, progessbar.transform.localScale.z);
					progessbar.transform.localPosition = new Vector3(progessbar.transform.localPosition.x - (float)progressBarIncrement, progessbar.transform.localPosition.y, 0f);
					lastHitName = other.name;

				}
					
			}
		}
		// Update is called once per frame
		void Update () {
		
		}
	}
}
