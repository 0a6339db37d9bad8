/*
 * Tutorial screenplay commands: a Command counts its executions up to a repeat limit, and
 * TSECommands holds a list of them looked up by owner.
 */
namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Command
{
	public class Command
	{
		public readonly int Repeat;
		public CommandType Type;
		public readonly TutorialOwner Owner;

		private int _count;
		public Command( TutorialOwner owner, CommandType command, int repeat = 1 )
		{
			Owner = owner;
			// A repeat value below 1 is raised to 1, so every command needs at least one Execute.
			Repeat = repeat <= 0 ? 1 : repeat;
			Type = command;
		}
		
		public void Execute()
		{
			_count++;
			// The count stops at Repeat, so extra calls leave IsExecuted true; with Repeat 2, a
			// third Execute keeps the count at 2.
			_count = _count > Repeat ? Repeat : _count;
		}
		
		public bool IsExecuted { get { return _count == Repeat; } }
	}
	
	public class TSECommands : ITutorialStepScreenplayElement
	{
		private System.Collections.Generic.List<Command> _commands;
		
		public TutorialScreenplayElementType Type
		{
			get { return TutorialScreenplayElementType.Commands; }
		}

		public TSECommands( params Command[] commands )
		{
			_commands = new System.Collections.Generic.List<Command>();
			_commands.AddRange(commands);
		}

		public bool Has(TutorialOwner owner)
		{
			return _commands.Find(c => c.Owner == owner) != null;
		}

		/// <summary>
		/// Returns the first command for the owner, or null when none matches.
		/// </summary>
		public Command Get(TutorialOwner owner)
		{
			return _commands.Find(c => c.Owner == owner);
		}
	}
}
