/*
 * Plays one mdl_SoundFX on the AudioSource of its own GameObject, after an optional delay. The
 * GameObject is destroyed once the clip length plus the delay has passed.
 */
using UnityEngine;
using System.Collections;

namespace AnimationSystem
{
	public class SoundObject : MonoBehaviour {
		
		private AudioSource _audioSource;
		
		void Awake() {
			_audioSource = transform.GetComponent<AudioSource>();
		}
		
	    public void Play(mdl_SoundFX sound) {
	    	if(GameSettingsManager.IsMuteSound){
				Destroy(this.gameObject);
	    	}
	    	
	    	_audioSource.clip = sound.sfx_Clip;
	    	_audioSource.volume = sound.sfx_Volume * GameSettingsManager.SoundLevel;
	    	_audioSource.time = sound.sfx_Start;
	    	
	    	if(sound.sfx_Delay > 0){
	    		StartCoroutine(WaitPlay(sound.sfx_Delay));
	    	} else {
	    		_audioSource.Play();
	    	}
	    	
			// A 2-second clip with a 0.5 delay keeps the object alive for 2.5 seconds.
			Destroy(this.gameObject, sound.sfx_Clip.length + sound.sfx_Delay);
		}
		
		IEnumerator WaitPlay(float delay) {
			yield return new WaitForSeconds(delay);
			_audioSource.Play();
		}
	
	}
}
