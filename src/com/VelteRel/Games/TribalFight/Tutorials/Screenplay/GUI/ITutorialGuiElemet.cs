/*
 * Tutorial GUI element contract: the element kind plus the actions applied to it.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay.GUI
{
	public interface ITutorialGuiElemet
	{
		TutorialGuiType Type { get; }

		TutorialGuiActionType[] Actions { get; }
	}
}
