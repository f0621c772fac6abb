/*
 * Decides when to show an interstitial ad from the first Ads row, which holds the purchased flag,
 * the text time of the last ad and the minimum gap in seconds. playAd rereads the row, measures
 * the seconds since that time through checkLastPlay, and shows the ad if one is ready.
 * updateAdTime writes the current time back and reloads the cached fields, both right after
 * showing and when the ad network reports completion.
 */
using System;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using EasyMobile;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class SSAdManager : MonoBehaviour
	{
		public SimpleSQL.SimpleSQLManager dbManager;			
		private List<Ads> ads;
		public bool adIsReady;
		private string lastPlayCommitted;
		private int adInterval;

		public bool adPlaying;
		public int purchased;
		public bool menuScreen;
		// Use this for initialization
		void Start ()
		{
			string sql = "SELECT * FROM Ads";
			List<Ads> purchases = dbManager.Query<Ads>(sql);
			purchased = purchases[0].purchased;

			setlastPlayCommitted();	
		}
		void setlastPlayCommitted()
		{
			string sql = "SELECT * FROM Ads";
			ads = dbManager.Query<Ads>(sql);
			lastPlayCommitted = ads[0].deathAdTime;
			adInterval = ads[0].adInterval;
		}
		void updateAdTime()
		{
			string sql = "UPDATE Ads SET deathAdTime = ?";
			Debug.Log(sql);
			dbManager.Execute(sql, System.DateTime.Now.ToString());
			setlastPlayCommitted();
		}


		/// <summary>
		/// checks the time since last ad show
		/// </summary>
		/// <returns></returns>
		public int checkLastPlay()
		{

			// The stored text comes from DateTime.Now.ToString, so parsing it back depends on the
			// same culture being in effect.
			TimeSpan ts = System.DateTime.Now.Subtract(Convert.ToDateTime(lastPlayCommitted));
			int secsPassed = (int)ts.TotalSeconds;
			return secsPassed;
		
		}
		
		/// <summary>
		/// plays the ad if conditions are met.
		/// </summary>
		public void playAd()
		{
			
			string sql = "SELECT * FROM Ads";
			List<Ads> purchases = dbManager.Query<Ads>(sql);
			purchased = purchases[0].purchased;
			adInterval = purchases[0].adInterval;
			int lastPlay = checkLastPlay();
			Debug.Log("last play" + lastPlay + "int time " + adInterval);
	
			// The gap test is strict: with adInterval 120, a gap of 120 seconds (or 120.9,
			// truncated to 120) shows nothing, while 121 does.
			if (lastPlay > adInterval && purchased == 0) {

				adIsReady = AdManager.IsInterstitialAdReady ();

				if(adIsReady)
				{
				AdManager.ShowInterstitialAd ();
				updateAdTime ();
				}
			}

			
		}



        void OnEnable()
        {
            AdManager.InterstitialAdCompleted += InterstitialAdCompletedHandler;
        }
        void InterstitialAdCompletedHandler (InterstitialAdNetwork network, AdLocation location)
        {
			updateAdTime ();
        }
		 void OnDisable()
		 {
	            AdManager.InterstitialAdCompleted -= InterstitialAdCompletedHandler;
	     }
		// Update is called once per frame
		void Update ()
		{

			// While menuScreen is set this runs every frame, so every frame queries the table.
			if (menuScreen == true) {
				playAd ();
			}
		}
	}
}
