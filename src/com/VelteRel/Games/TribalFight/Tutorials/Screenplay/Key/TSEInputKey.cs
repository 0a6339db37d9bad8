/*
 * A Key screenplay element holding per-owner TSEKey sequences. GetByOwner returns the first one
 * with that owner, or null.
 */
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key
{

	public class TSEInputKey : ITutorialStepScreenplayElement
	{
		private List<TSEKey> _keys;
		public TutorialScreenplayElementType Type
		{
			get { return TutorialScreenplayElementType.Key; }
		}

		public TSEInputKey( params TSEKey[] keys )
		{
			_keys = new List<TSEKey>();
			_keys.AddRange( keys );
		}
		
		public TSEKey GetByOwner(TutorialOwner owner)
		{
			return _keys.Find( c => c.Owner == owner );
		}
	}
}
