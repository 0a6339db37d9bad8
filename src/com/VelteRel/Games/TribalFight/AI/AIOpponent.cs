/*
 * Holds the opponent's changeable Level and fixed MaxLevel, which AIDefense turns into tap and
 * defense chances.
 */
namespace com.VelteRel.Games.TribalFight.AI
{
	public class AIOpponent : IAIOpponent
	{
		public const int MAX_LEVEL = 8;


		public readonly int MaxLevel;

		public int Level { get; set; }

		public AIOpponent(int level, int maxLevel)
		{
			Level = level;
			MaxLevel = maxLevel;
		}
	}
}
