/*
 * Tutorial step setting that records which owner a step belongs to, tagged as Owner so
 * TutorialSettings can look it up.
 */
using System;
using com.VelteRel;

namespace com.VelteRel.Games.TribalFight.Tutorials
{
	public class TutorialStepOwner : ITutorialStepSetting
	{
		public readonly TutorialOwner Owner;

		public TutorialStepSettingType Type
		{
			get
			{
				return TutorialStepSettingType.Owner;
			}
		}

		public TutorialStepOwner(TutorialOwner owner)
		{
			this.Owner = owner;
		}
	}
}
