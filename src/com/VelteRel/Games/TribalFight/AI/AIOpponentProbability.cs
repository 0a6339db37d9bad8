/*
 * Holds one probability, fixed at construction, that the attack and defence AI classes roll
 * against.
 */
using com.VelteRel.Games.TribalFight.AI.Probability;


namespace com.VelteRel.Games.TribalFight.AI
{

    public class AIOpponentProbability : IAIOpponent
	{

		public readonly float Probability;
		
		
		public AIOpponentProbability(float probability)
		{
			Probability = probability;
		}
	}
}
