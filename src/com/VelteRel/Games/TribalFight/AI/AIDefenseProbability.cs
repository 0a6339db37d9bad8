/*
 * Decides the AI's defensive reactions by rolling one fixed probability taken from the shared
 * AIOpponentProbability. Each of the three methods rolls once and returns either its one action
 * (spell or defence) or an empty command.
 */
using System;
using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.AI.Probability;


namespace com.VelteRel.Games.TribalFight.AI
{

	public class AIDefenseProbability : IAiDefenceCommand
	{
		public int StrickeNum { get; set; }
		private AIOpponentProbability _ai;


		public AIDefenseProbability(AIOpponentProbability ai)
		{
			_ai = ai;
		}


        public CommandOld GetCommand()
        {
            // Falls back to an Empty-typed command, while the TryGet methods below fall back to an
            // EmptyCommandOld instance.
            var command = new CommandOld(CommandType.Empty);

            if (ThrowTheDice(TapProbability()))
                command = new CommandOld(CommandType.Spell);
            
            return command;
        }


		public CommandOld TryGetSpellCommand()
		{
            if (ThrowTheDice(TapProbability()))
                return new CommandOld(CommandType.Spell);

            return new EmptyCommandOld();
		}


		public CommandOld TryGetDefenseCommand()
		{
            if (ThrowTheDice(TapProbability()))
                return new CommandOld(CommandType.Defence);

            return new EmptyCommandOld();
		}


		private float TapProbability()
		{
            return _ai.Probability;
		}


		/// <summary>
		/// The roll is in [0, 1), so a probability of 0.5 passes about half the time and 1 or more
		/// always passes.
		/// </summary>
		private bool ThrowTheDice(float probability)
		{
			var generator = new Random();
			var roll = (float)generator.NextDouble();

			return roll <= probability;
		}


		public void Update(float value)
		{
			
		}
	}


}
