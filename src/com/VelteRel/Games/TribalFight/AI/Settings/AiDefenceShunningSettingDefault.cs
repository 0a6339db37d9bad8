/*
 * Supplies a fixed table of command weights to AiProbabilitySettings, with KickBlock weighted
 * highest at 0.4 and PunchBlock lowest at 0.15.
 */
namespace com.VelteRel.Games.TribalFight.AI.Settings
{
	public class AiDefenceShunningSettingDefault : AiProbabilitySettings
	{
		public AiDefenceShunningSettingDefault ()
			: base ( new Probability[]{
				new Probability ( CommandType.Still, 0.2f ),
				new Probability ( CommandType.KickBlock, 0.4f ),
				new Probability ( CommandType.PunchBlock, 0.15f ),
				new Probability ( CommandType.StrongPunchBlock, 0.25f ),
				new Probability ( CommandType.SwipeBlock, 0.2f )
			} )
		{}
	}
}
