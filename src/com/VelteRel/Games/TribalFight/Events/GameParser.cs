/*
 * Configures the base Parser with the given serializer and a fixed list of event types, covering
 * player creation, actions, commands, readiness and connection, rounds, bonus impacts and battle
 * events.
 */
using System;

using com.VelteRel.BattleServer.Events;
using com.VelteRel.Net.Parse;
using com.VelteRel.Serializer;

namespace com.VelteRel.Games.TribalFight.Events
{
	/// <summary>
	/// Game parser.
	/// </summary>
	public class GameParser : Parser
	{
		public GameParser ( ISerializer serializer )
			: base ( serializer, new System.Type[] {
				typeof ( CreatPlayersEvent ),
				typeof ( ActionEvent ),
				typeof ( ActionsEvent ),
				typeof ( CommandEvent ),
				typeof ( PlayerIsReadyEvent ),
				typeof ( PlayerIsConnectedEvent ),
				typeof ( PlayerIsConnectedTFEvent ),
				typeof ( BattleFinishedEvent ),
				typeof ( BeginigBattleEvent ),
				typeof ( RoundEvent ),
				typeof ( RoundPuseEvent ),
				typeof ( BonusImpactStartEvent ),
				typeof ( RoundFinishedEvent ),
				typeof ( WinEvent )
				} )
		{}
	}
}
