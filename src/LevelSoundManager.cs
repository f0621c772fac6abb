using UnityEngine;

using MoreMountains.Tools;

public class LevelSoundManager : MonoBehaviour
{
	public AudioClip audio;
	public int backgroundMusicID;
	public bool loop;
	public bool persist;
	// Use this for initialization
	void Start ()
	{
		PlayMusic (0);
	}
	void PlayMusic(int index)
	{
		// Keeps the music ID returned by the sound manager; loop and persist come from the
		// inspector.
		backgroundMusicID = EazyTools.SoundManager.SoundManager.PlayMusic(audio, EazyTools.SoundManager.SoundManager.globalVolume, loop, persist);

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
