/*
 * A Gui screenplay element that lists tutorial GUI elements and finds them by GUI type or by exact
 * class. TSEGuiButton is one such element, holding an id and its actions.
 */
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay.GUI
{

	public class TSEGui : ITutorialStepScreenplayElement
	{
		public readonly List<ITutorialGuiElemet> Elemets;
		public TSEGui( params ITutorialGuiElemet[] elemets )
		{
			Elemets = new List<ITutorialGuiElemet>();
			Elemets.AddRange( elemets );
		}

		public bool Has( TutorialGuiType guiType )
		{
			return Elemets.Find(c => c.Type == guiType) != null;
		}
		
		public TutorialScreenplayElementType Type
		{
			get { return TutorialScreenplayElementType.Gui; }
		}

		public T Get<T>() where T : ITutorialGuiElemet
		{
			// Matches only the exact runtime type, not subclasses of T, and returns the first
			// match.
			return (T)Elemets.Find( c => c.GetType() == typeof(T));
		}
	}

	public class TSEGuiButton : ITutorialGuiElemet
	{
		public readonly string Id;

		public TutorialGuiType Type
		{
			get { return TutorialGuiType.Button; }
		}

		public TutorialGuiActionType[] Actions { get; private set; }

		public TSEGuiButton( string id, params TutorialGuiActionType[] actions )
		{
			Id = id;
			Actions = actions;
		}
	}
}
