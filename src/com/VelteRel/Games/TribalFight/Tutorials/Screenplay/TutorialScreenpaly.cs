/*
 * Screenplay setting for a tutorial step: keeps its elements in insertion order and finds them
 * either by type tag or by exact runtime class.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay
{
	public class TutorialScreenpaly : ITutorialStepSetting
	{
		private List<ITutorialStepScreenplayElement> _elements;

		public TutorialStepSettingType Type
		{
			get
			{
				return TutorialStepSettingType.Screenplay;
			}
		}

		public TutorialScreenpaly(params ITutorialStepScreenplayElement[] elements)
		{
			this._elements = new List<ITutorialStepScreenplayElement>();
			this._elements.AddRange(elements);
		}

		public bool Has(TutorialScreenplayElementType elementType)
		{
			// Find returns the first match, so when two elements share a tag the earliest one
			// wins.
			return this._elements.Find(c => c.Type == elementType) != null;
		}

		public ITutorialStepScreenplayElement Get(TutorialScreenplayElementType elementType)
		{
			return this._elements.Find(c => c.Type == elementType);
		}

		public T Get<T>() where T : ITutorialStepScreenplayElement
		{
			// Matches the exact runtime type, not subclasses; when nothing matches the result is
			// null for class types.
			return (T)this._elements.Find(c => c.GetType() == typeof(T));
		}
	}
}
