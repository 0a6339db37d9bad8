/*
 * Translates between input commands and the fighter actions they trigger, using one shared table
 * built on first access of I. Both lookups scan _pairs in insertion order and return the first
 * match. Kick, Still and some other actions have more than one command, so converting back always
 * yields the earliest row.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Impacts;

namespace com.VelteRel.Games.TribalFight.Commands
{
	public class CommandActionPair
	{
		public CommandType Command;
		public ActionType Action;

		public CommandActionPair(CommandType command, ActionType action)
		{
			Command = command;
			Action = action;
		}
	}

	public class CommandConverter
	{
		private readonly List<CommandActionPair> _pairs;

		private static CommandConverter _instance;

		public static CommandConverter I
		{
			get
			{
				if (_instance == null)
					_instance = new CommandConverter();
				return _instance;
			}
		}

		private CommandConverter()
		{
			_pairs = new List<CommandActionPair>();

			// The four swipes become attacks: Down gives Swipe, Up gives Kick, Left gives
			// StrongPunch and Right gives Punch. Moving a row changes what ConvertToCommand
			// returns for a shared action.
			_pairs.Add(new CommandActionPair(CommandType.TouchSwipeDown, ActionType.Swipe));
			_pairs.Add(new CommandActionPair(CommandType.TouchSwipeUp, ActionType.Kick));
			_pairs.Add(new CommandActionPair(CommandType.TouchSwipeLeft, ActionType.StrongPunch));
			_pairs.Add(new CommandActionPair(CommandType.TouchSwipeRight, ActionType.Punch));
			_pairs.Add(new CommandActionPair(CommandType.MoveBackward, ActionType.MoveBackward));
			_pairs.Add(new CommandActionPair(CommandType.MoveForward, ActionType.MoveForward));
			_pairs.Add(new CommandActionPair(CommandType.Rollback, ActionType.Rollback));
			_pairs.Add(new CommandActionPair(CommandType.KickBlock, ActionType.KickBlock));
			_pairs.Add(new CommandActionPair(CommandType.PunchBlock, ActionType.PunchBlock));
			_pairs.Add(new CommandActionPair(CommandType.StrongPunchBlock, ActionType.StrongPunchBlock));
			_pairs.Add(new CommandActionPair(CommandType.SwipeBlock, ActionType.SwipeBlock));
			_pairs.Add(new CommandActionPair(CommandType.SuperKick, ActionType.SuperKick));
			_pairs.Add(new CommandActionPair(CommandType.Still, ActionType.Still));
			_pairs.Add(new CommandActionPair(CommandType.None, ActionType.None));
			_pairs.Add(new CommandActionPair(CommandType.BonusImpact, ActionType.BonusImpact));
			// Spell and Spell2 are the only commands that map to FireBall and FireBall2.
			_pairs.Add(new CommandActionPair(CommandType.Spell, ActionType.FireBall));
			_pairs.Add(new CommandActionPair(CommandType.Spell2, ActionType.FireBall2));
			_pairs.Add(new CommandActionPair(CommandType.Block, ActionType.Block));
			_pairs.Add(new CommandActionPair(CommandType.RageStrike, ActionType.RageStrike3));
			// Defence, ComboFail and Still all map to Still. Because Still's own row comes first,
			// ConvertToCommand(Still) gives Still.
			_pairs.Add(new CommandActionPair(CommandType.Defence, ActionType.Still));
			// Combo and SimpleIpmact share Kick with TouchSwipeUp, whose earlier row makes
			// ConvertToCommand(Kick) return TouchSwipeUp.
			_pairs.Add(new CommandActionPair(CommandType.Combo, ActionType.Kick));
			_pairs.Add(new CommandActionPair(CommandType.ComboFail, ActionType.Still));
			_pairs.Add(new CommandActionPair(CommandType.SimpleIpmact, ActionType.Kick));
			_pairs.Add(new CommandActionPair(CommandType.StrongIpmact, ActionType.StrongIpmact));
			_pairs.Add(new CommandActionPair(CommandType.Freez, ActionType.Freez));
			_pairs.Add(new CommandActionPair(CommandType.DefenceStart, ActionType.DefenceActive));
			_pairs.Add(new CommandActionPair(CommandType.DefenceEnd, ActionType.DefenceDeactive));
			_pairs.Add(new CommandActionPair(CommandType.WatingLong, ActionType.WatingLong));
			_pairs.Add(new CommandActionPair(CommandType.WatingShot, ActionType.WatingShot));
			_pairs.Add(new CommandActionPair(CommandType.Feint, ActionType.Feint));
			_pairs.Add(new CommandActionPair(CommandType.OutOfBalance, ActionType.OutOfBalance));
		}

		/// <summary>
		/// Every command passed in must have a row: Find returns null for a missing one, and
		/// reading Action from null throws.
		/// </summary>
		public ActionType ConvertToAction(CommandType command)
		{
			return _pairs.Find((c) => c.Command == command).Action;
		}

		/// <summary>
		/// Every action passed in must likewise have a row; a shared action resolves to the first
		/// command listed.
		/// </summary>
		public CommandType ConvertToCommand(ActionType action)
		{
			return _pairs.Find((c) => c.Action == action).Command;
		}
	}
}
