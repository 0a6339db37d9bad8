/*
 * Tracks a fighter's rage as a fraction from 0 to 1 and raises OnRage on each change. It feeds
 * action pairs to a chain of accumulation conditions, which is handed this instance at
 * construction. Active arms a RageStrike command that GetCommand returns once before clearing the
 * flag, and a cost table maps rage strike tiers to the rage each one spends.
 */
using System;
using System.Collections.Generic;

using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage
{
	public class FighterRage : FighterWrapper
	{
		public const float MIN_RAGE = 0; // 0%
		public const float MAX_RAGE = 1; // 100%
		
		private float _rage = 0;
		private List<RageHitCost> _cost;

		private readonly IRageAccumulationCondition _accumulationCondition;

		public bool IsActivated { get; private set; }

		private Action _onRage;

		public event Action OnRage { 
			add { _onRage += value; }
			remove { _onRage -= value; }
		}

		public FighterRage ( IRageAccumulationCondition accumulationCondition, IFighter childHandler )
			: base ( childHandler )
		{
			_accumulationCondition = accumulationCondition;
			_accumulationCondition.SetFighter ( this );


			_cost = new List<RageHitCost> ();
			_cost.Add ( new RageHitCost ( ActionType.Empty, 0 ) );
			_cost.Add ( new RageHitCost ( ActionType.RageStrike3, 1.0f ) );
			_cost.Add ( new RageHitCost ( ActionType.RageStrike2, 0.5f ) );
			_cost.Add ( new RageHitCost ( ActionType.RageStrike1, 0.25f ) );
		}
		
		public float Rage {
			get { return _rage; }
			set {
				// Clamps before comparing, so 0.95 plus 0.11 stores 1.0, and setting a value
				// already at the limit raises no event.
				value = value < MIN_RAGE ? MIN_RAGE : value > MAX_RAGE ? MAX_RAGE : value;
				if ( Math.Abs ( _rage - value ) > 0.0f ) {
					_rage = value;
					if ( _onRage != null )
						_onRage.Invoke ();
				}
			}
		}

		public void Active() {
			IsActivated = true;
		}

		internal CommandOld GetCommand ()
		{
			if ( IsActivated ) {
				IsActivated = false;
				return new CommandOld ( CommandType.RageStrike );
			}
			return new EmptyCommandOld ();
		}

		public bool Check ( CommandType command )
		{
			return false;
		}

		public void SpendOn ( RageHitCost cost )
		{
			Rage -= cost.Cost;
		}

		public RageHitCost GetMaxAvaliableRage ()
		{
			// Starts from the zero-cost Empty entry, so a result is always returned, then the loop
			// from index 1 picks the costliest tier that fits. With Rage 0.6 it returns
			// RageStrike2 at 0.5; with 0.2 it returns the Empty entry.
			RageHitCost result = _cost.Find ( c => c.Cost <= 0 );
			for ( int i = 1; i < _cost.Count; i++ ) {
				if ( _cost[i].Cost <= Rage && _cost[i].Cost > result.Cost )
					result = _cost[i];
			}
			return result;
		}

		public void CheckAccumulationConditions ( ActionType myAction, ActionType enemyAction )
		{
			_accumulationCondition.Check ( myAction, enemyAction );
		}
	}
}
