/*
 * A tutorial step setting identified by its type tag.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Tutorials
{
	public interface ITutorialStepSetting
	{
		TutorialStepSettingType Type { get; }
	}
}
