using UnityEngine;

using MoreMountains.Tools;

public class LevelSoundEffects : MonoBehaviour
{
	public AudioClip soundEffect;
	
	

	// Use this for initialization
	void Start ()
	{
		// Plays the clip once when the object starts, at the global sounds volume.
		EazyTools.SoundManager.SoundManager.PlaySound(soundEffect, EazyTools.SoundManager.SoundManager.globalSoundsVolume);

	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
