/*
 * Kinds of GUI element a tutorial can target: a button or a window.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum TutorialGuiType
	{
		Button,
		Window,
	}
}
