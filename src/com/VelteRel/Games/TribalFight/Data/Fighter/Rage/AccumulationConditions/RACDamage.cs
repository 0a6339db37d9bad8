/*
 * Adds rage when my action is listed as a Hit and the enemy's action as an Impact in
 * ImpactsConfig; the amount is chosen from my action's name.
 */
using System;
using System.Linq;

using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions
{
	public class RACDamage : RageAccumulationConditionWrapper
	{
		public RACDamage ( IRageAccumulationCondition childHandler ) 
			: base ( childHandler )
		{
		}

		public override void OwnCheck ( ActionType myAction, ActionType enemyAction )
		{
			if ( ImpactsConfig.I.IsHit ( myAction ) && ImpactsConfig.I.IsImpact ( enemyAction ) ) {
				if ( myAction.ToString ().Contains ( "Kick" ) )  {
					Fighter.Rage += 0.11f;
				} else if ( myAction.ToString ().Contains ( "StrongPunch" ) ) {
					Fighter.Rage += 0.084f;
				} else if ( myAction.ToString ().Contains ( "Punch" ) ) {
					Fighter.Rage += 0.05f;
				} else if ( myAction.ToString ().Contains ( "Swipe" ) ) {
					Fighter.Rage += 0.067f;
				}
			}
		}
	}
}
