/*
 * Tutorial step setting of type Group, holding a group id and a start id given at construction.
 */
namespace com.VelteRel.Games.TribalFight.Tutorials
{
	public class Group : ITutorialStepSetting
	{
		public readonly string Id;
		public readonly string StartId;

		public TutorialStepSettingType Type
		{
			get
			{
				return TutorialStepSettingType.Group;
			}
		}

		public Group( string id, string start )
		{
			Id = id;
			StartId = start;
		}
	}
}
