/*
 * Actions a tutorial can apply to a GUI element: show, select, enable and disable.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum TutorialGuiActionType
	{
		Show,
		Select,
		Enable,
		Disable,
	}
}
