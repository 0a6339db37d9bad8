/*
 * Names the kinds of step a course screenplay can contain, with None first.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum CourseScreenplayStepType
	{
		None,
		Combo,
		Spell,
		Spell2,
		Defense,
		Swipe,
		Skip,
	}
}
