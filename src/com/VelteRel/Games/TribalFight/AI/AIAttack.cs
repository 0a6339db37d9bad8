/*
 * Picks the AI opponent's next attack by walking the character's combo list strike by strike.
 * GetCommand advances the strike, then rolls a random number against ComboProbability. A hit
 * yields a Combo command for the current combo and strike. A miss yields that strike's plain
 * command and ends the combo.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Commands;
using System;

namespace com.VelteRel.Games.TribalFight.AI
{
	public class AIAttack : IAiAttackCommand
	{
		/// <summary>
		/// Strike index within the current sequence. It is -1 before the first GetCommand moves it
		/// to 0.
		/// </summary>
		int strike_num;
		/// <summary>
		/// This can pass the last index of _combos, so CurrCombo clamps reads to the final combo.
		/// </summary>
		int combo_num;
		/// <summary>
		/// Counts missed rolls. Reset leaves it alone, so it keeps raising later combo chances.
		/// </summary>
		int swipes_fails;

		/// <summary>
		/// Number of combos ended through the Done branch of CalcIndexOfCombo since the last Reset.
		/// </summary>
		public int Count { get;set;}
		com.VelteRel.Games.TribalFight.Data.Fighter.Combos.Combo [] _combos;
		com.VelteRel.Games.TribalFight.Data.Fighter.Combos.Combo _currCombo;
		CharacterType _character;
		AIOpponent _ai;

		public AIAttack (AIOpponent ai, CharacterType character)
		{
			_ai = ai;
			_character = character;
			_combos = CombosCollection.I.GetCombos (_character);


			Reset ();


		}

		/// <summary>
		/// Example: Level 0 and MaxLevel 9 give sqrt(10/20) ≈ 0.71. The counter terms are integer
		/// quotients, so each one stays 0 until its counter reaches 20, or 60 for swipes_fails.
		/// </summary>
		float ComboProbability ()
		{
			var distance = Math.Sqrt ((double)((_ai.Level + 10) / (_ai.MaxLevel + 11f)));

			var f1 = (double)(strike_num/20);
			f1 = Math.Pow (f1, 2f);

			var f2 = (double)(combo_num/20);
			f2 = Math.Pow (f2, 2f);

			var f3 = (double)(swipes_fails/60);
			
			return (float)( distance + f3  - f1 - f2);
		}


		bool ThrowTheDice (float probability)
		{
			Random random = new Random ();
			float rnd = (float)random.NextDouble ();
			return rnd <= probability;
		}

		public void Reset ()
		{
			strike_num = -1;
			combo_num = 0;
			Count = 0;
			// This reads _combos[0], so the array must hold at least one combo.
			_currCombo = _combos[combo_num];
		}


		public void SetCombos (com.VelteRel.Games.TribalFight.Data.Fighter.Combos.Combo [] combos)
		{
			if (combos == null) return;
			_combos = combos;
			Reset ();
		}

	

		com.VelteRel.Games.TribalFight.Data.Fighter.Combos.Combo CurrCombo {
			get {
				if (combo_num > (_combos.Length - 1))
				{
					return _combos [_combos.Length - 1];
				}
				return _combos [combo_num];
			}
		}
		
		public ComboStatus CalcIndexOfCombo ()
		{
			// Example: with a 3-strike sequence and strike_num 2 there is no next strike, so the
			// combo ends.
			if ((strike_num + 1) > (CurrCombo.Sequence.Length - 1))
			{
				combo_num++;
				Count += 1;
				strike_num = -1;
				return ComboStatus.Done; 
			} else
			{
				combo_num = combo_num > (_combos.Length - 1) ? (_combos.Length - 1) : combo_num;

				return ComboStatus.Possible;
			}
		}

		public com.VelteRel.Games.TribalFight.Commands.CommandOld GetCommand ()
		{
			strike_num++;
			_currCombo = CurrCombo;
			com.VelteRel.Games.TribalFight.Commands.CommandOld cmd = null;
			if (ThrowTheDice (ComboProbability ()))
			{
				cmd = new com.VelteRel.Games.TribalFight.Commands.CommandOld (CommandType.Combo);
				cmd.Attributes = new Dictionary<string, object> ()
                {
                    { AttributesType.ComboId.ToString (), _currCombo.Id },
                    { AttributesType.ComboSequenceIndex.ToString (), strike_num }
                };

			} else
			{

				cmd = new com.VelteRel.Games.TribalFight.Commands.CommandOld (CurrCombo.Sequence [strike_num].Command);
				swipes_fails++;
				// Setting strike_num to the sequence length forces CalcIndexOfCombo into its Done
				// branch. A miss therefore always moves on to the next combo and resets strike_num
				// to -1.
				strike_num = CurrCombo.Sequence.Length;
				CalcIndexOfCombo ();
			}
			return cmd;
		}

		public void Update (float value)
		{
		}
	}
}
