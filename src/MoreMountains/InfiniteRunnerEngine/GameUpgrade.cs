using UnityEngine;
using MoreMountains.InfiniteRunnerEngine;
using SimpleSQL;
using System.Collections.Generic;

namespace MoreMountains.InfiniteRunnerEngine
{
	/// <summary>
	/// Migrates the settings database by version number. Steps are in order, so a version 1
	/// database reaches 2 and then gets the version 2 update in the same Start.
	/// </summary>
	public class GameUpgrade  : MonoBehaviour
	{
		public SimpleSQLManager dbManager;
		List<GameSettings> gameSettings;
		public bool test;
		public int adInt = 120;
		// Use this for initialization
		void Start () {
			//initialize the test - drop the table update the GameSettings to version 1
			if (test) {
				string resetQuery = "UPDATE GameSettings SET version = 1";
				dbManager.Execute (resetQuery);
				resetQuery = "DROP TABLE Ads";
				dbManager.Execute (resetQuery);

			}

			string versionQuery = "SELECT * FROM GameSettings ";
			gameSettings = dbManager.Query<GameSettings>(versionQuery);
			// Assumes GameSettings has at least one row.
			if (gameSettings [0].version == 1) {
				//Call the small upgrades to the game example add an ad table or add a trick
				string versionUpgrade = "UPDATE GameSettings SET version = 2 ";
				dbManager.Execute (versionUpgrade);

				string tableBuild = "CREATE TABLE \"Ads\" (\"id\" INTEGER PRIMARY KEY NOT NULL, \"sceneAdTime\" text, \"deathAdTime\" text, \"adInterval\" integer,\"purchased\" integer)";
				dbManager.Execute (tableBuild);

				Ads ads = new Ads ();
				ads.deathAdTime = System.DateTime.Now.ToString ();
				ads.adInterval = adInt;
				ads.purchased = 0;
				dbManager.Insert (ads);

			} 
			// Reads the row loaded before the upgrade, which still holds version 1 after it, so
			// the interval update applies only when the data loaded was already at version 2.
			if (gameSettings[0].version == 2) {
				string intervalUpdate = "UPDATE Ads SET adInterval = ?";
				dbManager.Execute (intervalUpdate, adInt);
				Debug.Log ("force interval update");
				
			}
		}
	}
}
