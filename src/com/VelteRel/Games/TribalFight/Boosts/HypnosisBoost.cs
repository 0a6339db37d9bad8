/*
 * Activates at the first OnPhase during which the fighter's FighterPhase reports PhaseType
 * Defense, then unsubscribes; other phases keep it waiting. A fighter without FighterPhase at
 * construction is never subscribed, so the boost never activates.
 */
using com.VelteRel.Games.TribalFight.Boosts.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using JetBrains.Annotations;

namespace com.VelteRel.Games.TribalFight.Boosts
{
	public class HypnosisBoost : Boost
	{
		public readonly IFighter Fighter;

		public HypnosisBoost([NotNull] IFighter fighter) : base(new HypnosisBoostData())
		{
			Fighter = fighter;
			if (Fighter.HasComponent<FighterPhase>())
				Fighter.GetComponent<FighterPhase>().OnPhase += OnPhaseHandler;
		}

		private void OnPhaseHandler()
		{
			if (Fighter.HasComponent<FighterPhase>() && Fighter.GetComponent<FighterPhase>().PhaseType == PhaseType.Defense)
			{
				Fighter.GetComponent<FighterPhase>().OnPhase -= OnPhaseHandler;
				Activate();
			}
		}

		protected override void Deactivate()
		{
		
		}
	}
}
