/*
 * Innermost link of a rage condition chain. Check adds no rage, and SetFighter keeps the first
 * non-null FighterRage it receives and ignores later ones, so wrappers read Fighter from here.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions
{
	public class RACCore : IRageAccumulationCondition
	{
		private FighterRage _fighter;
		
		public void Check ( ActionType myAction, ActionType enemyAction )
		{}

		public FighterRage Fighter {
			get { return _fighter; }
		}

		public void SetFighter ( FighterRage fighter )
		{
			if ( _fighter == null && fighter != null )
				_fighter = fighter;
		}
	}
}
