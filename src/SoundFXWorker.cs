/*
 * Stops a list of audio sources once at start when sound is muted in settings, and again each time
 * the battle-result event fires while the object is enabled.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class SoundFXWorker : MonoBehaviour
{
    public List<AudioSource> audioSources;

	// Use this for initialization
	void Start ()
    {
	    if (GameSettingsManager.IsMuteSound)
	    {
            OffSound();
	    }
	}

    private void OnEnable()
    {
        // Adding the handler here and removing it in OnDisable keeps a disabled or destroyed
        // object off the static event.
        ShowWindowOfBattleResultStep.IsShowWindowOfBattleResult += OffSound;
    }

    private void OnDisable()
    {
        ShowWindowOfBattleResultStep.IsShowWindowOfBattleResult -= OffSound;
    }

    public void OffSound()
    {
        if(audioSources != null && audioSources.Count > 0)
        {
            foreach (var source in audioSources)
            {
                source.Stop();
            }
        }
    }
}
