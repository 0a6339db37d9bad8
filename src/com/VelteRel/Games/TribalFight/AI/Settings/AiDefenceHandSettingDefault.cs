/*
 * Hand-defence weights: the same as the blocking default but with Still at 0.25. The total is then
 * 1.25, so KickBlock gets 0.4/1.25 = 32% of draws.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI.Settings
{
	public class AiDefenceHandSettingDefault : AiProbabilitySettings
	{
		public AiDefenceHandSettingDefault() : base(
			new Probability(CommandType.Still, 0.25f),
			new Probability(CommandType.KickBlock, 0.4f),
			new Probability(CommandType.PunchBlock, 0.15f),
			new Probability(CommandType.StrongPunchBlock, 0.25f),
			new Probability(CommandType.SwipeBlock, 0.2f)
			)
		{

		}
	}
}
