/*
 * Base for chained rage conditions: Check runs this link's OwnCheck and then the child's Check.
 * Fighter and SetFighter pass straight down, so each wrapper needs a non-null child, all the way
 * down to a link that stores the fighter, such as RACCore.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions
{
	public abstract class RageAccumulationConditionWrapper : IRageAccumulationCondition
	{
		private readonly IRageAccumulationCondition _childHandler;

		public abstract void OwnCheck ( ActionType myAction, ActionType enemyAction );
		
		protected RageAccumulationConditionWrapper ( IRageAccumulationCondition childHandler )
		{
			_childHandler = childHandler;
		}

		public void Check ( ActionType myAction, ActionType enemyAction )
		{
			OwnCheck ( myAction, enemyAction );

			if ( _childHandler != null )
				_childHandler.Check ( myAction, enemyAction );
		}

		public FighterRage Fighter {
			get { return _childHandler.Fighter; }
		}

		public virtual void SetFighter ( FighterRage fighter )
		{
			_childHandler.SetFighter ( fighter );
		}
	}
}
