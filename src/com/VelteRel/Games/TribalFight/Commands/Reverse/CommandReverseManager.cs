/*
 * Pairs opposite swipe directions in a table built on first access of I: Down with Up, and Left
 * with Right.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace com.VelteRel.Games.TribalFight.Commands.Reverse
{
	public class CommandReversePair
	{
		public CommandType Command;
		public CommandType Reverse;
		public CommandReversePair(CommandType command, CommandType reverse)
		{
			Command = command;
			Reverse = reverse;
		}
	}

	public class CommandReverseManager
	{
		private readonly List<CommandReversePair> _pairs;
		private static CommandReverseManager _instance;

		public static CommandReverseManager I
		{
			get
			{
				if (_instance == null)
					_instance = new CommandReverseManager();
				return _instance;
			}
		}

		private CommandReverseManager()
		{
			_pairs = new List<CommandReversePair>();

			_pairs.Add(new CommandReversePair(CommandType.TouchSwipeDown, CommandType.TouchSwipeUp));
			_pairs.Add(new CommandReversePair(CommandType.TouchSwipeLeft, CommandType.TouchSwipeRight));
		}

		/// <summary>
		/// Searches the Command column first, then the Reverse column, so each pair works both
		/// ways. Example: TouchSwipeRight appears only as the reverse in Left's pair, so it yields
		/// TouchSwipeLeft. Any other command, None included, yields None.
		/// </summary>
		public CommandType GetReverseFor(CommandType command)
		{
			CommandReversePair p = _pairs.Find(c => c.Command == command);
			if (p != null) 
				return p.Reverse;

			p = _pairs.Find(c => c.Reverse == command);
			if (p != null) 
				return p.Command;

			return CommandType.None;
		}
	}
}
