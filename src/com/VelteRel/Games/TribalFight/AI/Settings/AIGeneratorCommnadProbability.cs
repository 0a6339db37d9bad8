/*
 * Chooses an AI action by rolling a number from 0 to under 100 against the probability table for
 * the opponent's level. The table is looked up once in the constructor, so later changes to the
 * level are not seen.
 */
using System;
using com.VelteRel.Games.TribalFight.AI.Probability;


namespace com.VelteRel.Games.TribalFight.AI.Settings
{
	public class AIGeneratorCommnadProbability
	{
		private AIOpponent _ai;
		private Probability.Probability _probability;


		public AIGeneratorCommnadProbability(AIOpponent ai)
		{
			
			_ai = ai ;

            _probability = ProbabilityConfig.I.GetForLevel(_ai.Level);
        }


		public AiActionType GetAction(AiCaseType caseType)
		{
			var generator = new Random();
			// Scaled to [0, 100), so the case tables are read in percent.
			var roll = (float)generator.NextDouble() * 100f;

			var probCase = _probability.GetCase(caseType);

			if (probCase != null)
				return probCase.GetAction(roll);
			
			// A case type with no entry yields Empty here but None in GetAnyActionExcept.
			return AiActionType.Empty;
		}


		public AiActionType GetAnyActionExcept(AiCaseType caseType, params AiActionType[] except)
		{
			var generator = new Random();
			var roll = (float)generator.NextDouble() * 100f;

			var probCase = _probability.GetCase(caseType);

			if (probCase != null)
				return probCase.GetAnyActionExcept(roll, except);

			return AiActionType.None;
		}


	}
}
