// Stand-in for the MoreMountains Infinite Runner Engine's Singleton (not the engine's code).
using UnityEngine;

namespace MoreMountains.Tools
{
	/// <summary>Instance is the scene's T, made on a new object when there is none.</summary>
	public class Singleton<T> : MonoBehaviour where T : Component
	{
		protected static T _instance;

		public static bool HasInstance => _instance;

		public static T Instance {
			get {
				if (!_instance) _instance = FindObjectOfType<T> () ?? new GameObject (typeof (T).Name).AddComponent<T> ();
				return _instance;
			}
		}

		protected virtual void Awake ()
		{
			if (!_instance) _instance = this as T;
		}
	}
}
