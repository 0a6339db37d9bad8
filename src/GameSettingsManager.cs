/*
 * Keeps audio settings in PlayerPrefs and notifies listeners. Music mute and music level raise
 * OnVolumeChangedEvent, while sound mute and sound level raise OnSoundChangedEvent. Mute flags are
 * stored as the string "mute" or as empty, and levels are floats held within 0 to 1.
 */
using UnityEngine;
using System;

public static class GameSettingsManager
{
		public static event Action OnVolumeChangedEvent;
		public static event Action OnSoundChangedEvent;

		public static bool IsMuteMusic {
				// Any stored value other than exactly "mute", including a missing key, reads as
				// not muted.
				get {
						if (PlayerPrefs.GetString ("MuteMusic") == string.Empty) {
								return false;
						} else if (PlayerPrefs.GetString ("MuteMusic") == "mute") {
								return true;
						} else {
								return false;
						}
				}
				set {
						if (value) {
								PlayerPrefs.SetString ("MuteMusic", "mute");	
						} else {
								PlayerPrefs.SetString ("MuteMusic", string.Empty);
						}
						if (OnVolumeChangedEvent != null)
								OnVolumeChangedEvent ();
				}
		}

		public static bool IsMuteSound {
				get {
						if (PlayerPrefs.GetString ("MuteSound") == string.Empty) {
								return false;
						} else if (PlayerPrefs.GetString ("MuteSound") == "mute") {
								return true;
						} else {
								return false;
						}
				}
				set {
						if (value) {
								PlayerPrefs.SetString ("MuteSound", "mute");	
						} else {
								PlayerPrefs.SetString ("MuteSound", string.Empty);
						}
						if (OnSoundChangedEvent != null)
								OnSoundChangedEvent ();
				}
		}


		public static float SoundLevel {
				get {
						// When nothing is stored yet, the first read writes the default 1.0 and
						// returns it.
						if (!PlayerPrefs.HasKey ("SoundLevel")) {
								PlayerPrefs.SetFloat ("SoundLevel", 1.0f);
						}
						return PlayerPrefs.GetFloat ("SoundLevel");
				}
				set {
						// Out-of-range input is clamped before saving: 1.3 is stored as 1.0 and
						// -0.2 as 0.
						if (value < 0) {
								value = 0;
						} else if (value > 1.0f) {
								value = 1.0f;	
						}
						PlayerPrefs.SetFloat ("SoundLevel", value);
						if (OnSoundChangedEvent != null)
								OnSoundChangedEvent ();
				}
		}

		public static float MusicLevel {
				get {
						if (!PlayerPrefs.HasKey ("MusicLevel")) {
								PlayerPrefs.SetFloat ("MusicLevel", 1.0f);
						}
						return PlayerPrefs.GetFloat ("MusicLevel");
				}
				set {
						if (value < 0) {
								value = 0;
						} else if (value > 1.0f) {
								value = 1.0f;	
						}
						PlayerPrefs.SetFloat ("MusicLevel", value);
						if (OnVolumeChangedEvent != null)
								OnVolumeChangedEvent ();
				}
		}

		/// <summary>
		/// Unlike MusicLevel, this writes no 1.0 default, so with no stored value
		/// PlayerPrefs.GetFloat returns 0.
		/// </summary>
		public static float GetMusicLevel {
				get{ return PlayerPrefs.GetFloat ("MusicLevel"); }
		}
}
