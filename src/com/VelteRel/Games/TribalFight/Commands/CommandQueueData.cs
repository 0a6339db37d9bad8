/*
 * Keeps one FIFO queue of CommandOld objects per player id, and the queue is created on the first
 * enqueue for that id. Dequeue and Peek return null for an unknown player or an empty queue.
 * ClearById drops a player's queue entirely, so the next enqueue starts a fresh one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Commands
{
	public class CommandQueueData : GameDataWrapper
	{
		private Dictionary<string, Queue> _eventQueues;
		
		public CommandQueueData ( IGameData gameData )
			: base ( gameData )
		{
			_eventQueues = new Dictionary<string, Queue> ();
		}

		public void EnqueueCommand ( string playerId, CommandOld command )
		{
			if ( !_eventQueues.ContainsKey ( playerId ) )
				_eventQueues.Add ( playerId, new Queue () );

			_eventQueues[ playerId ].Enqueue ( command );
		}
		
		/// <summary>
		/// Overwrites only the Type of the command at the head of the queue, in place, leaving its
		/// position and other fields untouched; nothing happens when the player has no queued
		/// command.
		/// </summary>
		public void RewriteCommand ( string playerId, CommandOld newCommand ) {
			if ( _eventQueues.ContainsKey ( playerId ) ) {
				CommandOld command = PeekCommand ( playerId );
				if ( command != null )
					command.Type = newCommand.Type;
			}
		}

		public CommandOld DequeueCommand ( string playerId )
		{
			if ( HasCommand ( playerId ) )
				return _eventQueues[ playerId ].Dequeue () as CommandOld;
			return null;
		}

		public CommandOld PeekCommand ( string playerId )
		{
			if ( HasCommand ( playerId ) ) {
				return _eventQueues[playerId].Peek () as CommandOld;
			}
			return null;
		}

		public bool HasCommand ( string playerId )
		{
			if ( _eventQueues.ContainsKey ( playerId ) ) {
				// Emptiness is tested by copying the queue into an array and checking the array's
				// length.
				object[] objects = _eventQueues[playerId].ToArray ();
				return objects.Length > 0;
			}
			return false;
		}

		public void Clear ()
		{}

		public void Clear ( string playerId )
		{}

		public void ClearById ( string playerId ) {
			if ( _eventQueues.ContainsKey ( playerId ) ) {
				_eventQueues.Remove ( playerId );
			}
		}
	}
}
