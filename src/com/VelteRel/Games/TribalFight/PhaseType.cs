/*
 * Five phases with None as zero; the upper-case names alias the first three.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum PhaseType
	{
		None,
		Attack,
		Defense,
		Battle,
		Fighting,
		NONE = None,
		ATACK = Attack,
		DEFENCE = Defense,
	}
}
