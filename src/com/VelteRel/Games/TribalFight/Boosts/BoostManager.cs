/*
 * Keeps every boost created through AddBoost until it expires. A boost's first OnActivated moves
 * the manager's subscription to OnDeactivated, and that handler removes the boost from _boosts.
 * Each boost hooks its own fighter events in its constructor, so the manager only creates, times
 * and drops boosts.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Boosts;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using JetBrains.Annotations;

namespace com.VelteRel.Games.TribalFight.Boosts
{
	public class BoostManager
	{
		private List<Boost> _boosts;

		public BoostManager([NotNull] Fighter[] fighters)
		{
			_boosts = new List<Boost>();
		}

		/// <summary>
		/// A type with no case leaves boost null, and nothing is added. Repeated calls add separate
		/// boosts of the same type.
		/// </summary>
		public void AddBoost(BoostType boostType, Fighter forWhom)
		{
			Boost boost = null;
			switch (boostType)
			{
				case BoostType.Vampirism:
					boost = new VampirismBoost(forWhom);
					break;
				case BoostType.Treatment:
					boost = new TreatmentBoost(forWhom);
					break;
				case BoostType.Power:
					boost = new PowerBoost(forWhom);
					break;
				case BoostType.Hypnosis:
					boost = new HypnosisBoost(forWhom);
					break;
				case BoostType.Defense:
					boost = new DefenseBoost(forWhom);
					break;
			}

			if (boost != null)
			{
				boost.OnActivated += OnActivatedHandler;
				_boosts.Add(boost);
			}
		}

		/// <summary>
		/// Unsubscribing here means each handler runs only once per boost.
		/// </summary>
		private void OnActivatedHandler(Boost boost)
		{
			boost.OnActivated -= OnActivatedHandler;
			boost.OnDeactivated += OnDeactivatedHandler;
		}

		private void OnDeactivatedHandler(Boost boost)
		{
			boost.OnDeactivated -= OnDeactivatedHandler;
			_boosts.Remove(boost);
		}

		public void UpdateDuration(float dlTime)
		{
			// Every boost receives dlTime, but only active ones count it down; a copy is walked,
			// since a boost whose time runs out leaves _boosts.
			foreach (var boost in _boosts.ToArray())
			{
				boost.UpdateDuration(dlTime);
			}
		}
	}
}
