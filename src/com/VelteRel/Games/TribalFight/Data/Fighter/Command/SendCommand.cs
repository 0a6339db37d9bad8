/*
 * Delegate signature for sending a command on behalf of a fighter identified by a string id.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Command
{
	public delegate void SendCommand(string fighterId, CommandOld command);
}
