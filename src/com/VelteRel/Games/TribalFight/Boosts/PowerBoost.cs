using System;
using com.VelteRel.Games.TribalFight.Boosts.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Modifiers;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using JetBrains.Annotations;

namespace com.VelteRel.Games.TribalFight.Boosts
{
	public class PowerBoost : Boost
	{
		public readonly IFighter Fighter;

		private float _impactForceDl;

		public PowerBoost([NotNull] IFighter fighter) : base(new PowerBoostData())
		{
			Fighter = fighter;
			Fighter.OnAction += OnActionHandler;
		}

		private void OnActionHandler(IFighter fighter)
		{
			// Non-impact actions leave the subscription in place and wait.
			if (ImpactsConfig.I.IsImpact(Fighter.Action))
			{
				Fighter.OnAction -= OnActionHandler;

				// Adds the Power attribute's share of the current force, 0.25 by default, giving
				// 1.25 times in total. Example: 10 becomes 12.5. The stored amount is subtracted
				// again on deactivation.
				_impactForceDl = Fighter.GetComponent<FighterModifiers>().ModifiersData.ImpactForce * Data.GetAttribute<float>(BoostAttributesType.Power.ToString());
				Fighter.GetComponent<FighterModifiers>().ModifiersData.ImpactForce += _impactForceDl;

				Activate();
			}
		}

		protected override void Deactivate()
		{
			Fighter.GetComponent<FighterModifiers>().ModifiersData.ImpactForce -= _impactForceDl;
		}
	}
}
