/*
 * A tutorial screenplay element identified by its element type tag.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay
{
	public interface ITutorialStepScreenplayElement
	{
		TutorialScreenplayElementType Type { get; }
	}
}
