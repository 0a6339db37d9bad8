/*
 * Names what an inbox reward grants, with None for no reward.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum InBoxMessageRewardType
	{
		None,
		Silver,
		ScrollFragmente,
		Character,
		Items,
	}
}
