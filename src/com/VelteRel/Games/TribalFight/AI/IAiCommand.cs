/*
 * Base contract for AI commands: a per-tick Update taking a float, and a getter for the current
 * command.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI
{
	public interface IAiCommand
	{
		CommandOld GetCommand();

		void Update(float value);
	}
}
