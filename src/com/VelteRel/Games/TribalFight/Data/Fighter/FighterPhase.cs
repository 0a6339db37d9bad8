/*
 * Holds a fighter's phase and raises OnPhase only when PhaseType is set to a different value;
 * assigning the current value again raises nothing.
 */
using System;


namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
	public class FighterPhase : FighterWrapper
	{
		public string FightertId;

		private PhaseType _phaseType;
		
		private Action _onPhase;
		public event Action OnPhase {
			add { _onPhase += value; }
			remove { _onPhase -= value; }
		}
		
		public FighterPhase ( IFighter childHandler )
			: base ( childHandler )
		{}

		public PhaseType PhaseType {
			get { return _phaseType; }
			set {
				if ( value != _phaseType ) {
					_phaseType = value;
					if ( _onPhase != null )
						_onPhase ();
				}
			}
		}
	}
}
