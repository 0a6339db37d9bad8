/*
 * Plays one looping music track per scene through two child AudioSources: one for menu and comics
 * music, one for level music. The track is chosen from the loaded scene's name on every level
 * load. Switching happens in two steps: the static Play fades the current source out and raises
 * the static SourceSwitched event. An enabled instance's handler then runs the DelayShuffle
 * coroutine, which loads and starts the new clip after the fade. Sources, current track and volume
 * factor are static and shared by all callers, and the object survives scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusikManager : MonoBehaviour {
	public enum GameMusik {
		GM_NONE=-1,
		GM_MENU=0,
		GM_FOREST=1,
		GM_BAR=2,
		GM_TIBET=3,
		GM_TOKIO=4,
		GM_SNOW=5,
		GM_DRAGON=6,
		GM_MONKEY=7,
		GM_KENGOO=8,
		GM_COMICS=9,
		GM_WOLF=10,
		GM_BAT=11,
		GM_BEAR=12
	} 

	static AudioSource source_menu;
	static AudioSource source_battle;
	static AudioSource current_played_source;

	/// <summary>
	/// Maps each track to a Resources path; GM_BEAR reuses the Tibet clip's path.
	/// </summary>
	static Dictionary<GameMusik, string> clip_dic=new Dictionary<GameMusik, string>(){
		{GameMusik.GM_NONE,string.Empty},
		{GameMusik.GM_MENU,"Sound/Musik/gm_Menu4"},
		{GameMusik.GM_FOREST,"Sound/Musik/gm01"},
		{GameMusik.GM_BAR,"Sound/Musik/gm_Bar"},
		{GameMusik.GM_TIBET,"Sound/Musik/gm_Tibet"},
		{GameMusik.GM_TOKIO,"Sound/Musik/gm_Tokio"},
		{GameMusik.GM_SNOW,"Sound/Musik/gm_Winter"},
		{GameMusik.GM_DRAGON,"Sound/Musik/gm_Dragon"},
		{GameMusik.GM_MONKEY,"Sound/Musik/gm_Monkey"},
		{GameMusik.GM_KENGOO,"Sound/Musik/gm_Kengoo"},
		{GameMusik.GM_COMICS,"Sound/Musik/gm_Comics"},
		{GameMusik.GM_WOLF,"Sound/Musik/gm_Wolf"},
		{GameMusik.GM_BAT,"Sound/Musik/gm_Bat"},
		{GameMusik.GM_BEAR,"Sound/Musik/gm_Tibet"}
	};

	/// <summary>
	/// Music volume factor set by IsVolumeUpdate: 0 when music is muted, otherwise
	/// GameSettingsManager.MusicLevel.
	/// </summary>
	static float current_music_vol_cof = 1f;
	/// <summary>
	/// Set only when DelayShuffle starts a clip. During a pending switch it still names the old
	/// track, so a repeated Play of the new one schedules another switch.
	/// </summary>
	static MusikManager.GameMusik curent_playe_track_id = MusikManager.GameMusik.GM_NONE;
	static event Action<float,AudioSource,float,MusikManager.GameMusik> SourceSwitched;
	static event Action ShuffleStopped;

	void IsVolumeUpdate()
	{
		if (source_menu != null && source_battle != null)
		{
			if (current_played_source == source_menu)
			{
				source_battle.Stop();
			}

			if (current_played_source == source_battle)
			{
				source_menu.Stop();
			}

			if (GameSettingsManager.IsMuteMusic)
			{
				current_music_vol_cof = 0f;
				source_menu.volume *= current_music_vol_cof;
				source_battle.volume *= current_music_vol_cof;
			}
			else
			{
				current_music_vol_cof = GameSettingsManager.MusicLevel;
				source_menu.volume = current_music_vol_cof;
				source_battle.volume = current_music_vol_cof;
			}

			if (GameSettingsManager.IsMuteSound)
			{
			}
			
			if (current_music_vol_cof > 0f)
			{
				source_menu.enabled = true;
				source_battle.enabled = true;
			}
		}
	}
	
	void OnEnable()
	{
		GameSettingsManager.OnVolumeChangedEvent += IsVolumeUpdate;
		SourceSwitched += HandleSourceSwitched;
		ShuffleStopped += HandleShuffleStopped;
	}

	void HandleSourceSwitched (float arg1, AudioSource arg2, float arg3, MusikManager.GameMusik arg4)
	{
		// Play is static and cannot start a coroutine, so this instance starts it. With no enabled
		// instance SourceSwitched has no handlers, and Play does nothing beyond the fade-out.
		StartCoroutine(DelayShuffle(arg1, arg2, arg3, arg4));
	}

	void HandleShuffleStopped ()
	{
		StopCoroutine("DelayShuffle");
	}

	void OnDisable()
	{
		GameSettingsManager.OnVolumeChangedEvent -= IsVolumeUpdate;
		SourceSwitched -= HandleSourceSwitched;
		ShuffleStopped -= HandleShuffleStopped;
	}

	void Awake() 
	{
		DontDestroyOnLoad (gameObject);
		
		GameObject source_holder=((GameObject)Instantiate(new GameObject()));
		source_holder.name="source_menu";
		source_holder.transform.parent = transform;
		source_menu = source_holder.AddComponent<AudioSource>();
		// Starts silent; IsVolumeUpdate below sets both sources to the music level unless music is
		// muted.
		source_menu.volume=0f;
		source_menu.loop = true;
		
		source_holder=((GameObject)Instantiate(new GameObject()));
		source_holder.name="source_battle";
		source_holder.transform.parent = transform;
		source_battle = source_holder.AddComponent<AudioSource>();
		source_battle.volume=0f;
		source_battle.loop = true;
		
		IsVolumeUpdate();
	}

	public static void PlayLevel()
	{
		GameMusik new_melody_id= GetMusikByLevelName();
		
		// A scene without music fades the current source to silence over 0.2 seconds and forgets
		// it, so the next Play skips the fade-out.
		if (new_melody_id==MusikManager.GameMusik.GM_NONE && current_played_source!=null)
		{
			TweenVolume.Begin(current_played_source.gameObject, .2f,0f);
			current_played_source = null;
			
			return;
		}
		
		// Menu and comics share source_menu; all other tracks stop it immediately and play on
		// source_battle.
		if (new_melody_id == MusikManager.GameMusik.GM_MENU || new_melody_id ==
		    MusikManager.GameMusik.GM_COMICS)
		{
			Play(source_menu, new_melody_id,0.5f * current_music_vol_cof);
		}
		else
		{
			source_menu.Stop();
			Play(source_battle, new_melody_id,0.5f * current_music_vol_cof);
		}
	}

	public static void SetFadeVolume()
	{
		try{
			// Exceptions are swallowed, for example when no source is current and
			// current_played_source is null.
			TweenVolume.Begin(current_played_source.gameObject, 1f, 0.1f*current_music_vol_cof);
		}catch {

		}
	}

	public static void SetNormalVolume()
	{
		// Unlike SetFadeVolume there is no try, so this throws when no source is current.
		TweenVolume.Begin(current_played_source.gameObject,2f, 0.5f*current_music_vol_cof);
	}
	
	static void Play(AudioSource s, GameMusik musicType, float v)
	{		
		if (clip_dic.ContainsKey(musicType))
		{
			// Asking for the track already playing does nothing.
			if(current_played_source!=null && current_played_source.clip !=null &&
			   curent_playe_track_id==musicType)
			{
				return;
			}

			// Fade-out time for the old track, which is also the wait before the new one starts:
			// 0.2 seconds, or 0.5 when leaving the comics track.
			float fallback_delay=0.2f;
			if (current_played_source != null)
			{
				if(curent_playe_track_id == MusikManager.GameMusik.GM_COMICS)
				{
					fallback_delay = 0.5f;
				}
			}

			if (current_played_source!=null)
			{
				TweenVolume.Begin(current_played_source.gameObject, fallback_delay,0.0f);
			}

			if(SourceSwitched!=null)
			{
				SourceSwitched(fallback_delay, s, v, musicType);
			}
			
		}
	}

	IEnumerator DelayShuffle(float delay,AudioSource s, float v, MusikManager.GameMusik m) {
		// Waiting first lets the old source's fade-out finish before the clip changes, which
		// matters when old and new share a source.
		yield return new WaitForSeconds(delay);
		
		if(s!=null)
		{
			curent_playe_track_id = m;		
			
			s.clip=Resources.Load<AudioClip>(clip_dic[m]);
			s.Play();
			current_played_source = s;
			// v already includes the factor from PlayLevel, so the factor is applied twice: with
			// factor 0.8, v is 0.4 and the target volume is 0.32.
			TweenVolume.Begin(s.gameObject, 1.0f,v * current_music_vol_cof);

			Resources.UnloadUnusedAssets();
		}
	}

	static  GameMusik GetMusikByLevelName()
	{
		// Checks run in order and the first match wins; map5 and map10 share the snow track.
		if(Application.loadedLevelName=="map1")
		{
			return GameMusik.GM_WOLF;
		}

		if(Application.loadedLevelName=="map2")
		{
			return GameMusik.GM_BAR;
		}
		
		if(Application.loadedLevelName=="map3")
		{
			return GameMusik.GM_TIBET;
		}
		
		if(Application.loadedLevelName=="map4")
		{
			return GameMusik.GM_TOKIO;
		}
		
		if(Application.loadedLevelName=="map5")
		{
			return GameMusik.GM_SNOW;
		}
		
		if(Application.loadedLevelName=="map6")
		{
			return GameMusik.GM_KENGOO;
		}
		
		if(Application.loadedLevelName=="map7")
		{
			return GameMusik.GM_MONKEY;
		}
		
		if(Application.loadedLevelName=="map8")
		{
			return GameMusik.GM_DRAGON;
		}
		if(Application.loadedLevelName=="map9")
		{
			return GameMusik.GM_BAT;
		}

		if(Application.loadedLevelName=="map10")
		{
			return GameMusik.GM_SNOW;
		}
		
		if(Application.loadedLevelName=="TutorialMap") {
			return GameMusik.GM_KENGOO;
		}
		
		if(Application.loadedLevelName=="NewControlTest") {
			return GameMusik.GM_WOLF;
		}
		
		if(Application.loadedLevelName=="Main" || Application.loadedLevelName == "Authorization" || Application.loadedLevelName == "WorldMap" || Application.loadedLevelName == "TutorialWorldMap")
		{
			if(WinComics.PlayMusic == false) {
				return GameMusik.GM_MENU;
			}
		}
		
		// PlayMusic true picks comics only for Main and Authorization; for WorldMap or
		// TutorialWorldMap it falls through to GM_NONE.
		if(Application.loadedLevelName == "Main" || Application.loadedLevelName == "Authorization")
		{
			if(WinComics.PlayMusic == true) {
				return GameMusik.GM_COMICS;
			}
		}
		
		return GameMusik.GM_NONE;
	}

	void OnLevelWasLoaded(int level)
	{
		PlayLevel ();
	}
}
