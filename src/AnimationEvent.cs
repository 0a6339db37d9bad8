/*
 * Component holding a FighterView reference and a PlayStillState method with an empty body.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour 
{
    public FighterView FighterView;

	public void PlayStillState()
	{
	}
}
