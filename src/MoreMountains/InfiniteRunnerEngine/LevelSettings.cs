/*
 * At Start, loads the Levels row for LevelManager's current LevelID and copies its minSpeed and
 * maxSpeed into LevelManager's initial and maximum speed.
 */
using UnityEngine;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;
using System.Linq;
namespace MoreMountains.InfiniteRunnerEngine
{
	public class LevelSettings : MonoBehaviour
	{
		public SimpleSQL.SimpleSQLManager dbManager;
		public List<Levels> levelSettings;
		
		
		// Use this for initialization
		void Start ()
		{
	
			string sql = "SELECT * FROM Levels WHERE id = ?";
			levelSettings = dbManager.Query<Levels>(sql, LevelManager.Instance.LevelID);
			
			// First throws if no row matches the id.
			LevelManager.Instance.InitialSpeed = levelSettings.First().minSpeed;
			LevelManager.Instance.MaximumSpeed = levelSettings.First().maxSpeed;
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
	}
}
