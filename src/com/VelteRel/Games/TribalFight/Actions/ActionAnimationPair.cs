/*
 * Plain pairing of one action type with the animation type that plays it. Both fields are public
 * and can be reassigned.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Actions
{
	public class ActionAnimationPair
	{
		public ActionType Action;
		public AnimationActionType Animation;

		public ActionAnimationPair (ActionType action ,AnimationActionType animation)
		{
			Action = action;
			Animation = animation;
		}
	}
}
