/*
 * Chooses at most one AI button press per GetCommand call and returns Spell, RageStrike, Defence
 * or None. Weights come from the opponent's levels, StrickeNum and the fbtn, rbtn and bbtn locks.
 * A chosen button stays locked until its timer's OnCompleted clears it, and those timers run on
 * what Update passes in. Each press must also pass a tap roll, and every failed roll raises
 * taps_fails.
 */
using System;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI
{
	public class AIDefense : IAiDefenceCommand
	{

		/// <summary>
		/// Counts failed tap rolls. TapProbability adds taps_fails / 12 in integer math, so 0 to 11
		/// fails add nothing and 12 adds a full 1, after which every roll succeeds.
		/// </summary>
		private int taps_fails = 0;
		/// <summary>
		/// Set to 1 while the spell branch is locked and cleared by _timeWaitSpell. Together with
		/// rbtn and bbtn it feeds InactionProbability.
		/// </summary>
		private int fbtn = 0;
		private int rbtn = 0;
		private int bbtn = 0;

		private Extrapolator.Extrapolator _timeWaitSpell;
		private Extrapolator.Extrapolator _timeWaitRage;
		private Extrapolator.Extrapolator _timeWaitDefense;

		private AIOpponent _ai;

		public AIDefense(AIOpponent ai)
		{
			_ai = ai;

			_timeWaitSpell = new Extrapolator.Extrapolator(20f, 0f);
			_timeWaitSpell.OnCompleted += () => { fbtn = 0; };

			_timeWaitRage = new Extrapolator.Extrapolator(20f, 0f);
			_timeWaitRage.OnCompleted += () => { rbtn = 0; };

			_timeWaitDefense = new Extrapolator.Extrapolator(20f, 0f);
			_timeWaitDefense.OnCompleted += () => { bbtn = 0; };
		}

		public CommandOld GetCommand()
		{
			CommandOld result = new CommandOld(CommandType.None);

			// Spell and rage are clamped at 0. With no flag set, InactionProbability is 3/3 = 1,
			// so both come out negative and clamp to 0.
			int spell = Math.Max(0, (int)(this.SpellProbability() * 100));
			int rage = Math.Max(0, (int)(this.RageProbability() * 100));
			int defense = (int)(this.DefenseProbability() * 100);

			Random random = new Random();
			float _rand = random.Next(0, spell + rage + defense);

			// random.Next excludes its upper bound, so the draw falls into exactly one of three
			// consecutive ranges. Example: spell 30, rage 30 and defense 20 draw from 0 to 79; 0
			// to 30 is spell, 31 to 60 is rage and 61 to 79 is defense. A locked button leaves the
			// result None.
			if (_rand >= 0 && _rand <= spell && fbtn == 0)
			{
				result = new CommandOld(CommandType.None);
				fbtn = 1;
				_timeWaitSpell.Start();

				if (ThrowTheDice(this.TapProbability()))
					result = new CommandOld(CommandType.Spell);
				else
					taps_fails++;
			}

			if (_rand > spell && _rand <= rage + spell && rbtn == 0)
			{
				rbtn = 1;
				_timeWaitRage.Start();

				if (ThrowTheDice(this.TapProbability()))
					result = new CommandOld(CommandType.RageStrike);
				else
					taps_fails++;
			}

			if (_rand > rage + spell && _rand <= defense + rage + spell && bbtn == 0)
			{
				bbtn = 1;
				_timeWaitDefense.Start();

				if (ThrowTheDice(this.TapProbability()))
					result = new CommandOld(CommandType.Defence);
				else
					taps_fails++;
			}
			return result;
		}
		/// <summary>
		/// Skips the weights and locks: one tap roll, with a failure counted and an EmptyCommandOld
		/// returned.
		/// </summary>
		public CommandOld TryGetSpellCommand()
		{
			if (ThrowTheDice(this.TapProbability()))
				return new CommandOld(CommandType.Spell);

			taps_fails++;
			return new EmptyCommandOld();
		}

		public CommandOld TryGetDefenseCommand()
		{
			if (ThrowTheDice(this.TapProbability()))
				return new CommandOld(CommandType.Defence);

			taps_fails++;
			return new EmptyCommandOld();
		}


		public int StrickeNum { get; set; }

		/// <summary>
		/// Example: Level 2 and MaxLevel 8 give sqrt(12/19), about 0.79, before the taps_fails term
		/// is added.
		/// </summary>
		private float TapProbability()
		{
			int lvl = this._ai.Level + 10;
			int max = this._ai.MaxLevel + 11;

			return (float)(Math.Sqrt(lvl / (float)max) + taps_fails / 12);
		}

		private float InactionProbability()
		{
			float buttons = fbtn + rbtn + bbtn;

			return (3f - buttons * 0.2f) / (3f - buttons * this._ai.Level * 2f);
		}
		private float SpellProbability()
		{
			return (1 - this.InactionProbability() - this.DefenseProbability()) / 2;
		}
		private float RageProbability()
		{
			return (1 - this.InactionProbability() - this.DefenseProbability()) / 2;
		}
		private float DefenseProbability()
		{
			// Example: StrickeNum 3 at Level 2 and MaxLevel 8 gives 3/6 × 0.79, about 0.40, so
			// defense weighs 39. StrickeNum 0 counts as 1.
			int strNum = (this.StrickeNum == 0 ? 1 : this.StrickeNum);
			int lvl = this._ai.Level + 10;
			int maxLevel = this._ai.MaxLevel + 11;

			return (float)(strNum / 6f * Math.Sqrt(lvl / (float)maxLevel));
		}


		private bool ThrowTheDice(float probability)
		{

			Random random = new Random();
			float _rand = (float)random.NextDouble();

			return _rand <= probability;
		}

		/// <summary>
		/// The negated value goes to all three lock timers, whose OnCompleted handlers clear the
		/// flags.
		/// </summary>
		public void Update(float value)
		{
			this._timeWaitSpell.Update(-value);
			this._timeWaitRage.Update(-value);
			this._timeWaitDefense.Update(-value);
		}
	}
}
