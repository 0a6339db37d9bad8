/*
 * Picks the AI's next attack by walking its character's combos strike by strike and rolling a die
 * against one fixed probability on each strike. A win sends a combo command naming the combo and
 * strike index, and the walk goes on. A loss sends that strike's plain command and ends the combo,
 * so the next call starts the following combo. strike_num, combo_num and Count carry this progress
 * between calls, and Reset restarts it.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;


namespace com.VelteRel.Games.TribalFight.AI
{

	public class AIAttackProbability : IAiAttackCommand
	{


		/// <summary>
		/// Index of the last strike handed out in the current combo; -1 means no strike has been
		/// taken yet.
		/// </summary>
		private int strike_num;
		private int combo_num;
		private int swipes_fails;


		private Combo[] _combos;
		private Combo _currCombo;
		private CharacterType _character;
		private AIOpponentProbability _ai;


		/// <summary>
		/// Number of combos finished so far, whether by running to the end or by a failed roll.
		/// </summary>
		public int Count { get; set; }


		public AIAttackProbability(AIOpponentProbability ai, CharacterType character)
		{
			_ai = ai;
			_character = character;
			// The combos come from the shared collection for this character, and Reset reads index
			// 0, so the array must not be empty.
			_combos = CombosCollection.I.GetCombos(_character);

			Reset();
		}


		/// <summary>
		/// A null argument is ignored and the current combos and progress stay as they are.
		/// </summary>
		public void SetCombos(Combo[] combos)
		{
			if (combos != null)
			{
				_combos = combos;
				Reset();
			}
		}
			
		
		private float ComboProbability()
		{
            return _ai.Probability;
        }


		/// <summary>
		/// NextDouble is in [0, 1), so a probability of 0.3 passes about 30% of the time and any
		/// value of 1 or more always passes.
		/// </summary>
		private bool ThrowTheDice(float probability)
		{
			var generator = new Random();
			var roll = (float)generator.NextDouble();

			return roll <= probability;
		}
	

		public void Reset()
		{
			strike_num = -1;
			combo_num = 0;
			Count = 0;

			_currCombo = _combos[combo_num];
		}


		/// <summary>
		/// Once combo_num runs past the end, the last combo is reused for every later attack.
		/// </summary>
		private Combo CurrCombo
		{
			get {
				if (combo_num > _combos.Length - 1)
					return _combos[_combos.Length - 1];

				return _combos[combo_num];
			}
		}


		/// <summary>
		/// With a 3-strike combo, strike_num 2 gives 3 &gt; 2, so the combo counts as Done and the
		/// next strike will be index 0 of the next combo.
		/// </summary>
		public ComboStatus CalcIndexOfCombo()
		{
			if (strike_num + 1 > CurrCombo.Sequence.Length - 1)
			{
				combo_num++;
				Count++;
				strike_num = -1;

				return ComboStatus.Done;
			}

			combo_num = (combo_num > _combos.Length - 1) ? _combos.Length - 1 : combo_num;

			return ComboStatus.Possible;
		}


		public CommandOld GetCommand()
		{
			// Steps one strike forward but stops at the last index, so with 3 strikes strike_num
			// goes -1, 0, 1, 2, 2.
			strike_num = (strike_num < CurrCombo.Sequence.Length - 1) ? strike_num + 1 : CurrCombo.Sequence.Length - 1;
			_currCombo = CurrCombo;

			CommandOld command = null;

			if (ThrowTheDice(ComboProbability()))
			{
				command = new CommandOld(CommandType.Combo);

				command.Attributes = new Dictionary<string, object>()
				{
					{ AttributesType.ComboId.ToString(), _currCombo.Id },
					{ AttributesType.ComboSequenceIndex.ToString(), strike_num }
				};
			}
			else {
				command = new CommandOld(CurrCombo.Sequence[strike_num].Command);
				swipes_fails++;

				// Setting strike_num past the end forces the following CalcIndexOfCombo to close
				// this combo.
				strike_num = CurrCombo.Sequence.Length;

				CalcIndexOfCombo();
			}

			return command;
		}


		public void Update(float value)
		{
		}
			
	}
}
