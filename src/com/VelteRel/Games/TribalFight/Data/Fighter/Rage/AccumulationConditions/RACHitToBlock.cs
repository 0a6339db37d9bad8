/*
 * Rage condition that rewards blocking and passes its child condition on to the base wrapper. It
 * looks at one exchange from both sides: the owner striking into an enemy block, and the enemy
 * striking into the owner's block.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions
{
	public class RACHitToBlock : RageAccumulationConditionWrapper
	{
		public RACHitToBlock ( IRageAccumulationCondition childHandler ) 
			: base ( childHandler )
		{
		}

		/// <summary>
		/// Rewards blocks: 0.05 when the owner strikes into a block, 0.2 when the enemy
		/// strikes into the owner's block.
		/// </summary>
		public override void OwnCheck ( ActionType myAction, ActionType enemyAction )
		{
			if ( ImpactsConfig.I.IsImpact ( myAction ) ) {
				// Only these four block actions count; any other enemy action earns nothing here.
				if ( enemyAction == ActionType.KickBlock
				    || enemyAction == ActionType.PunchBlock
				    || enemyAction == ActionType.StrongPunchBlock
				    || enemyAction == ActionType.SwipeBlock ) {
					Fighter.Rage += 0.05f;
				}
			}
			
			// This is not an else branch, so each direction is tested on its own during the same
			// call.
			if ( ImpactsConfig.I.IsImpact ( enemyAction ) ) {
				if ( myAction == ActionType.KickBlock
				    || myAction == ActionType.PunchBlock
				    || myAction == ActionType.StrongPunchBlock
				    || myAction == ActionType.SwipeBlock ) {
					Fighter.Rage += 0.2f;
				}
			}
		}
	}
}
