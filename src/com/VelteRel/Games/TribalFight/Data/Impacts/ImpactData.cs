/*
 * Links an impact action to the hit action it pairs with, and can optionally list the actions that
 * block it.
 */
using System;

using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;


namespace com.VelteRel.Games.TribalFight.Data.Impacts
{
	public class ImpactData
	{
		public readonly ImpactType Type;
		public readonly ActionType Impact;
		public readonly ActionType Hit;
		private readonly ActionType[] _blocks;
		
		/// <summary>
		/// Leaves Type as None and the block list null, so IsBlockedBy is false for every action.
		/// </summary>
		public ImpactData ( ActionType actionImpact, ActionType actionHit )
		{
			Type = ImpactType.None;
			Impact = actionImpact;
			Hit = actionHit;
		}

		public ImpactData ( ImpactType type, ActionType actionImpact, ActionType actionHit, params ActionType[] actionBlocks )
		{
			Type = type;
			Impact = actionImpact;
			Hit = actionHit;
			_blocks = actionBlocks;
		}

		public bool IsBlockedBy ( ActionType action )
		{
			if ( _blocks == null )
				return false;

			// Linear scan that returns true on the first matching action.
			foreach ( ActionType key in _blocks ) {
				if ( key == action )
					return true;
			}

			return false;
		}
	}
}
