/*
 * Names the four categories a probability setting can apply to.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum ProbabilitySettingsType
	{
		Attack,
		Blocking,
		Shunning,
		Hand,
	}
}
