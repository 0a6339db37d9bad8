/*
 * Plays a list of Animations one after another. Update moves to the next entry whenever the
 * current one is not playing, and sets finished once the last entry has stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComicsController : MonoBehaviour
{
	public List<Animation> AnimationList;
	int _currentAnimation = 0;
	public bool finished;

	public void StartAnimation ()
	{
		AnimationList[_currentAnimation].Play();
	}

	void Update ()
	{
		CheckAnimEnd();
	}

	void CheckAnimEnd ()
	{
		if(!AnimationList[_currentAnimation].isPlaying && _currentAnimation < AnimationList.Count-1)
		{
			_currentAnimation++;
			StartAnimation();
		}
		else if(!AnimationList[_currentAnimation].isPlaying && _currentAnimation == AnimationList.Count-1)
		{
			finished = true;
		}
	}

	/// <summary>
	/// Speeds up only the animation now playing, by ×5 per call; later entries start at their own
	/// speed.
	/// </summary>
	public void SpeedUpAnimation()
	{
		foreach(AnimationState state in AnimationList[_currentAnimation])
		{
			state.speed *= 5;
		}
	}
}
