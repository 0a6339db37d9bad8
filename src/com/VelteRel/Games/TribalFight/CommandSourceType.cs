/*
 * Six command sources, with None as the zero default value.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum CommandSourceType
	{
		None,
		Touch,
		Defence,
		AIDefence,
		AIAttack,
		Empty,
	}
}
