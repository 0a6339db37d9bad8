/*
 * Game event carrying one player's command; Command is fixed at construction, while PlayerId stays
 * a writable field.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.Events
{
	/// <summary>
	/// Command event.
	/// </summary>
	public class CommandEvent : IGameEvent, IParserData
	{
		public readonly CommandOld Command;
		public string PlayerId;
		
		public CommandEvent ( string playerId, CommandOld command ) {
			PlayerId = playerId;
			Command = command;
		}
	}
}
