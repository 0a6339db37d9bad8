/*
 * Tutorial step setting of type Specifications with two flags fixed at construction: whether the
 * step is last and whether it can be completed.
 */
namespace com.VelteRel.Games.TribalFight.Tutorials
{
	public class Specifications : ITutorialStepSetting
	{
		public readonly bool IsLast;
		public readonly bool IsCanBeCompleted;
		
		public TutorialStepSettingType Type
		{
			get
			{
				return TutorialStepSettingType.Specifications;
			}
		}

		public Specifications( bool isLast, bool isCanBeCompleted )
		{
			IsLast = isLast;
			IsCanBeCompleted = isCanBeCompleted;
		}
	}
}
