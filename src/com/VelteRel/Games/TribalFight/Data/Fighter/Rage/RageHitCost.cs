/*
 * Pairs a rage strike action with the fraction of rage it costs; both fields are readonly.
 */
using System;

using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;


namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage
{
	public class RageHitCost
	{
		public readonly ActionType Action;
		public readonly float Cost;
		
		public RageHitCost ( ActionType hit, float cost )
		{
			Action = hit;
			Cost = cost;
		}
	}
}
