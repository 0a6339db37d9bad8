/*
 * Default blocking weights. AiFighter uses them only relative to their 1.2 total, so KickBlock at
 * 0.4 gets a third of draws, while Still and SwipeBlock at 0.2 get a sixth each.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI.Settings
{
	public class AiDefenceBlockingSettingDefault : AiProbabilitySettings
	{
		public AiDefenceBlockingSettingDefault() : base(
			new Probability(CommandType.Still, 0.2f),
			new Probability(CommandType.KickBlock, 0.4f),
			new Probability(CommandType.PunchBlock, 0.15f),
			new Probability(CommandType.StrongPunchBlock, 0.25f),
			new Probability(CommandType.SwipeBlock, 0.2f)
			)
		{

		}
	}
}
