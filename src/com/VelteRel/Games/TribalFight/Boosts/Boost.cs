/*
 * Base for fighter effects that wait for a trigger and then run for Data.Duration. A subclass
 * calls Activate, which starts the timer and raises OnActivated. When the timer's OnCompleted
 * fires, the subclass's Deactivate runs and then OnDeactivated is raised. IsActivated is never
 * cleared here, so each boost activates at most once.
 */
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight.Boosts;

namespace com.VelteRel.Games.TribalFight.Boosts
{
	public abstract class Boost
	{
		private Extrapolator.Extrapolator _extrapolator;
		public readonly BoostData Data;

		public bool IsActivated { get; private set; }

		private System.Action<Boost> _onActivated;

		public event System.Action<Boost> OnActivated
		{
			add { _onActivated += value; }
			remove { _onActivated -= value; }
		}

		private System.Action<Boost> _onDeactivated;

		public event System.Action<Boost> OnDeactivated
		{
			add { _onDeactivated += value; }
			remove { _onDeactivated -= value; }
		}

		public Boost(BoostData data)
		{
			this.Data = data;
			_extrapolator = new Extrapolator.Extrapolator(Data.Duration, 0.0f);
			_extrapolator.OnCompleted += () =>
			{
				Deactivate();
				if (_onDeactivated != null) _onDeactivated.Invoke(this);
			};
		}

		protected void Activate()
		{
			if (!IsActivated)
			{
				IsActivated = true;
				_extrapolator.Start();
				if (_onActivated != null) _onActivated.Invoke(this);
			}
		}

		protected abstract void Deactivate();

		public void UpdateDuration(float dlTime)
		{
			if (IsActivated)
			{
				_extrapolator.Update(-dlTime);
			}
		}
	}
}
