/*
 * Default attack weights: each of the four swipe commands gets 0.2, so AiFighter draws each with
 * an equal one-in-four chance.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI.Settings
{
	public class AiAttackSettingDefault : AiProbabilitySettings
	{
		public AiAttackSettingDefault() : base(
			new Probability(CommandType.TouchSwipeUp, 0.2f),
			new Probability(CommandType.TouchSwipeLeft, 0.2f),
			new Probability(CommandType.TouchSwipeRight, 0.2f),
			new Probability(CommandType.TouchSwipeDown, 0.2f)
			)
		{

		}
	}
}
