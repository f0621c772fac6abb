using UnityEngine;
using MoreMountains.Tools;
using UnityEngine.UI;


namespace MoreMountains.InfiniteRunnerEngine
{	
	public class LevelButton : MonoBehaviour
	{


		
	
		// Use this for initialization
		void Start ()
		{
		
		}
		/// <summary>
		/// levelName is passed straight to LoadingSceneManager as the scene name.
		/// </summary>
		public void mapButton(string levelName)
		{
			LoadingSceneManager.LoadScene (levelName);
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
	}
}
