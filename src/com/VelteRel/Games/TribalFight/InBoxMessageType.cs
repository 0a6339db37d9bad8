/*
 * Names the inbox message kinds, from revenge to the rewards for two ratings.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum InBoxMessageType
	{
		None,
		Revenge,
		Reward,
		BrutalTopReward,
		BestGearsReward,
	}
}
