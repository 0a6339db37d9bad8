/*
 * Type tags for tutorial step settings, used by the TutorialSettings lookups.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum TutorialStepSettingType
	{
		Screenplay,
		Owner,
		Specifications,
		Group,
	}
}
