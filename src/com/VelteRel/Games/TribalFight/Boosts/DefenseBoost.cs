/*
 * Activates the first time the fighter raises OnDamaged after this boost is built, then
 * unsubscribes so later hits are ignored. Deactivate does nothing, so the effect is only the timed
 * active window.
 */
using com.VelteRel.Games.TribalFight.Boosts.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using JetBrains.Annotations;

namespace com.VelteRel.Games.TribalFight.Boosts
{
	public class DefenseBoost : Boost
	{
		public readonly IFighter Fighter;

		public DefenseBoost([NotNull] IFighter fighter) : base(new DefenseBoostData())
		{
			Fighter = fighter;
			Fighter.OnDamaged += OnDamagedHandler;
		}

		private void OnDamagedHandler(IFighter fighter)
		{
			Fighter.OnDamaged -= OnDamagedHandler;

			Activate();
		}

		protected override void Deactivate()
		{
		}
	}
}
