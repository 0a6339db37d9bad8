/*
 * Plays a random clip from a list at random intervals, with random volume and pitch. Start reads
 * the mute setting once, adds an AudioSource and schedules the first play. Update plays when the
 * scheduled time passes and then reschedules. A battle-result window event switches playback off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundFxPlayer : MonoBehaviour
{
    public List<AudioClip> sound_clips;
    public Vector2 deley;
    public Vector2 volume;
    public Vector2 pitch;

    private AudioSource _audioSource;
    private float _lastPlayTime = 0;
    private float _nextPlayTime = 0;

    private bool isOn = true;

    private void OnDisable()
    {
        ShowWindowOfBattleResultStep.IsShowWindowOfBattleResult -=
            ShowWindowOfBattleResultStep_IsShowWindowOfBattleResult;
    }

    void Start()
    {
        ShowWindowOfBattleResultStep.IsShowWindowOfBattleResult +=
            ShowWindowOfBattleResultStep_IsShowWindowOfBattleResult;

        if (GameSettingsManager.IsMuteSound)
        {
            isOn = false;
        }
        else
        {
            isOn = true;
        }

        if (_audioSource == null)
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
        }

        GenerateTime();
    }

    private void ShowWindowOfBattleResultStep_IsShowWindowOfBattleResult()
    {
        isOn = false;
    }

    void GenerateTime()
    {
        _lastPlayTime = Time.time;
        // Float Range includes both ends, so the added 1 lengthens the wait: deley (2, 4) gives
        // between 2 and 5 seconds after the last play.
        _nextPlayTime = UnityEngine.Random.Range(deley.x, deley.y + 1);
    }

    void Update()
    {
        if (isOn && Time.time > (_lastPlayTime + _nextPlayTime))
        {
            PlaySoundFx();
            GenerateTime();
        }
    }

    private void PlaySoundFx()
    {
        if (_audioSource && sound_clips.Count > 0)
        {
            _audioSource.Stop();
            // Integer Range excludes its upper end, so the index runs from 0 to Count - 1.
            _audioSource.clip = sound_clips[UnityEngine.Random.Range(0, sound_clips.Count)];
            _audioSource.volume = UnityEngine.Random.Range(volume.x, volume.y);
            _audioSource.pitch = UnityEngine.Random.Range(pitch.x, pitch.y);
            _audioSource.Play();
        }
    }
}
