// Stand-in for EazyTools' SoundManager (not its code). There is no audio device here: it keeps
// what is playing, so that a run can see it; what is not persistent ends when a scene loads.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EazyTools.SoundManager
{
	public class Audio
	{
		public int audioID;
		public AudioClip clip;
		public float volume;
		public bool loop, persist, music;
	}

	public static class SoundManager
	{
		public static float globalVolume = 1f, globalMusicVolume = 1f, globalSoundsVolume = 1f;
		static readonly List<Audio> playing = new List<Audio> ();
		static int lastID;

		static SoundManager ()
		{
			Host.Resetting += () => {
				playing.Clear ();
				globalVolume = globalMusicVolume = globalSoundsVolume = 1f;
			};
			Host.SceneLoading += () => playing.RemoveAll (a => !a.persist);
		}

		/// <summary>What plays now, oldest first.</summary>
		public static IReadOnlyList<Audio> Playing => playing;

		public static int PlayMusic (AudioClip clip, float volume, bool loop, bool persistent) => Play (clip, volume, loop, persistent, true);
		public static int PlaySound (AudioClip clip) => PlaySound (clip, 1f);
		public static int PlaySound (AudioClip clip, float volume) => Play (clip, volume, false, false, false);

		static int Play (AudioClip clip, float volume, bool loop, bool persist, bool music)
		{
			if (!clip) return -1;
			playing.Add (new Audio { audioID = ++lastID, clip = clip, volume = volume, loop = loop, persist = persist, music = music });
			return lastID;
		}

		public static void StopAllMusic () => playing.RemoveAll (a => a.music);
		public static void StopAllSounds () => playing.RemoveAll (a => !a.music);
	}
}
