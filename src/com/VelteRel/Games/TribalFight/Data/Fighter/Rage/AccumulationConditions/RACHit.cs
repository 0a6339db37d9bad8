/*
 * Adds a flat 0.05 rage when my action is listed as an Impact and the enemy's as a Hit, the
 * reverse of the pairing that RACDamage checks.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions
{
	public class RACHit : RageAccumulationConditionWrapper
	{
		public RACHit ( IRageAccumulationCondition childHandler ) 
			: base ( childHandler )
		{
		}

		public override void OwnCheck ( ActionType myAction, ActionType enemyAction )
		{
			if ( ImpactsConfig.I.IsImpact ( myAction ) && ImpactsConfig.I.IsHit ( enemyAction ) )
				Fighter.Rage += 0.05f;
		}
	}
}
