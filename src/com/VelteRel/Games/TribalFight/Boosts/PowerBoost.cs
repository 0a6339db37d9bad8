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

				// Adds 1.25 times the current force, giving 2.25 times in total. Example: 10
				// becomes 22.5. The stored amount is subtracted again on deactivation.
				_impactForceDl = Fighter.GetComponent<FighterModifiers>().ModifiersData.ImpactForce * 1.25f;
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
