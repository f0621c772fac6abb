/*
 * Restores and toggles music and sound-effect settings kept in the GameSettings table of a
 * SimpleSQL database. Start reads the table and applies the first row's music and sounds flags.
 * Each flag sets a SoundManager global volume and shows the matching on or off icon, and Start
 * also begins looped background music when music is on. gameMusic and gameSound each re-read the
 * row, flip one setting, update its icons and volume, and write the new flag back with an UPDATE,
 * so the stored flags decide the state on every call.
 */
using System.Collections.Generic;
using SimpleSQL;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Tools;
using EazyTools.SoundManager;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class Settings : MoreMountains.Tools.Singleton<Settings>
	{
		public SimpleSQLManager dbManager;
		public List<GameSettings> gamesettings;
		public Image onMusic,offMusic,onEffects,offEffects;
		public AudioClip defaultMusic;
		public AudioClip defaultSound;
			
		public int backgroundMusicID;
		public float musicVolume{ get; set;}
		void Start()
		{
			string sql = "SELECT GameSettings.* FROM GameSettings";
			gamesettings = dbManager.Query<GameSettings>(sql); 
			// Only the first row is used, and the table must hold at least one row or indexing the
			// list throws.
			if (gamesettings [0].music == true) 
			{ // Music are on
				SoundManager.globalMusicVolume = 0.4f;
				// loop: true keeps the track repeating, and the id that PlayMusic returns is kept
				// in backgroundMusicID.
				backgroundMusicID = SoundManager.PlayMusic(defaultMusic
					,SoundManager.globalMusicVolume
					,loop: true
					,persistent: true);
				onMusic.transform.gameObject.SetActive (true);
				offMusic.transform.gameObject.SetActive (false);
			}
			else 
			{ // Music are off
				SoundManager.globalMusicVolume = 0f;
				onMusic.transform.gameObject.SetActive (false);
				offMusic.transform.gameObject.SetActive (true);
			}
			if (gamesettings [0].sounds == true) 
			{ // Sounds are on
				SoundManager.globalSoundsVolume = 0.8f;
				onEffects.transform.gameObject.SetActive (true);
				offEffects.transform.gameObject.SetActive (false);
			}
			else 
			{ // Sounds are off
				SoundManager.globalSoundsVolume = 0f;
				onEffects.transform.gameObject.SetActive (false);
				offEffects.transform.gameObject.SetActive (true);
			}
		}
		public void gameMusic()
		{
			string sql = "SELECT GameSettings.* FROM GameSettings";
			gamesettings = dbManager.Query<GameSettings>(sql); 
			// If the stored flag is on, music is stopped, volume goes to 0 and 0 is stored.
			// Otherwise volume goes to 0.4, the default track starts again and 1 is stored.
			if(gamesettings[0].music == true)
			{ // Music are on
					onMusic.transform.gameObject.SetActive (false);
					offMusic.transform.gameObject.SetActive (true);
					SoundManager.StopAllMusic ();
					SoundManager.globalMusicVolume = 0f;
					// The UPDATE has no WHERE, so it sets the flag on every row, which keeps row 0
					// in step.
					sql = "UPDATE GameSettings SET music = " + 0 + "";
					dbManager.Execute(sql);
			}
				else { // Music are off
				onMusic.transform.gameObject.SetActive (true);
				offMusic.transform.gameObject.SetActive (false);
				SoundManager.globalMusicVolume = 0.4f;
				backgroundMusicID = SoundManager.PlayMusic(defaultMusic
					,SoundManager.globalMusicVolume
					,loop: true
					,persistent: true);
				sql = "UPDATE GameSettings SET music = " + 1 + "";
				dbManager.Execute(sql);
			}
		}
		public void gameSound()
		{
			string sql = "SELECT GameSettings.* FROM GameSettings";
			gamesettings = dbManager.Query<GameSettings>(sql); 
			// Effects follow the same toggle at volume 0.8, and switching them back on plays
			// defaultSound once.
			if(gamesettings[0].sounds == true)
			{ // Sounds are on
					onEffects.transform.gameObject.SetActive(false);
					offEffects.transform.gameObject.SetActive(true);
				SoundManager.StopAllSounds ();
					SoundManager.globalSoundsVolume = 0f;
					sql = "UPDATE GameSettings SET sounds = " + 0+ "";
					dbManager.Execute(sql);
			}
				else { // Sounds are off
					onEffects.transform.gameObject.SetActive(true);
					offEffects.transform.gameObject.SetActive(false);
					SoundManager.globalSoundsVolume = 0.8f;
				SoundManager.PlaySound (defaultSound, SoundManager.globalSoundsVolume);
					sql = "UPDATE GameSettings SET sounds = " + 1 + "";
					dbManager.Execute(sql);
			}
		}
	}
}
