/*
 * One-shot heal: on a damage event during the Defense phase, it activates and adds HealthMax times
 * the Treatment attribute to Health. Example: HealthMax 100 at Health 0 gives 125.
 */
using System;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight.Boosts.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using JetBrains.Annotations;

namespace com.VelteRel.Games.TribalFight.Boosts
{
	public class TreatmentBoost : Boost
	{
		public readonly IFighter Fighter;

		public TreatmentBoost([NotNull] IFighter fighter) : base(new TreatmentBoostData())
		{
			Fighter = fighter;
			Fighter.OnDamaged += OnDamagedHandler;
		}

		private void OnDamagedHandler(IFighter fighter)
		{
			// Math.Abs is never negative, so the health test passes only at exactly 0.
			if (Fighter.HasComponent<FighterPhase>() && Fighter.GetComponent<FighterPhase>().PhaseType == PhaseType.Defense && Math.Abs(Fighter.Data.Health) <= 0)
			{
				Fighter.OnDamaged -= OnDamagedHandler;
				Activate();
				Fighter.Data.Health += Fighter.Data.HealthMax * Data.GetAttribute<float>(BoostAttributesType.Treatment.ToString());
			}
		}

		protected override void Deactivate()
		{
		}
	}
}
