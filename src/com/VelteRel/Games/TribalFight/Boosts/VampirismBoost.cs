/*
 * Waits for an OnPhase at which Health is under half of HealthMax, such as 49 of 100. It then
 * activates and listens to OnAction until Deactivate removes that listener when the timer ends. It
 * subscribes only if the fighter has FighterPhase at construction.
 */
using System;
using com.VelteRel.Games.TribalFight.Boosts.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using JetBrains.Annotations;

namespace com.VelteRel.Games.TribalFight.Boosts
{
	public class VampirismBoost : Boost
	{
		public readonly IFighter Fighter;

		public VampirismBoost([NotNull] IFighter fighter) : base(new VampirismBoostData())
		{
			Fighter = fighter;
			if (Fighter.HasComponent<FighterPhase>())
				Fighter.GetComponent<FighterPhase>().OnPhase += OnPhaseHandler;
		}

		private void OnPhaseHandler()
		{
			if (Fighter.Data.Health < Fighter.Data.HealthMax / 2f)
			{
				Fighter.GetComponent<FighterPhase>().OnPhase -= OnPhaseHandler;
				Fighter.OnAction += OnActionHandler;
				Activate();
			}
		}

		private void OnActionHandler(IFighter fighter)
		{
			ImpactsConfig.I.IsImpact(fighter.Action);
		}

		protected override void Deactivate()
		{
			Fighter.OnAction -= OnActionHandler;
		}
	}
}
