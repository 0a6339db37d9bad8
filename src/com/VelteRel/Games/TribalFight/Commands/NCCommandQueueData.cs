/*
 * Keeps at most one pending command per player id in a dictionary, on top of the wrapped game
 * data. Enqueue replaces any earlier command for that player and Rewrite replaces only an existing
 * one. Peek reads the command and Dequeue reads and removes it; both return null when the player
 * has none.
 */
using com.VelteRel.BattleServer.Model.Data;
using System.Collections.Generic;




namespace com.VelteRel.Games.TribalFight.Commands
{
    public class NCCommandQueueData : GameDataWrapper
    {



        private Dictionary<string, CommandOld> _eventQueues;

        public NCCommandQueueData(IGameData gameData) : base(gameData)
        {
            _eventQueues = new Dictionary<string, CommandOld>();
        }

        /// <summary>
        /// A second enqueue before a dequeue overwrites the first command rather than waiting
        /// behind it.
        /// </summary>
        public void EnqueueCommand(string playerId, CommandOld command)
        {
            if (!_eventQueues.ContainsKey(playerId))
            {
                _eventQueues.Add(playerId, command);
            }
            _eventQueues[playerId] = command;
        }

        /// <summary>
        /// Does nothing when no command is pending, so it never creates an entry.
        /// </summary>
        public void RewriteCommand(string playerId, CommandOld newCommand)
        {
            if (_eventQueues.ContainsKey(playerId))
            {
                _eventQueues[playerId] = newCommand;
            }
        }

        public CommandOld DequeueCommand(string playerId)
        {
            if (HasCommand(playerId))
            {
                CommandOld result = _eventQueues[playerId];
                _eventQueues.Remove(playerId);

                return result;
            }
            else
            {
                return null;
            }
        }

        public CommandOld PeekCommand(string playerId)
        {
            if (HasCommand(playerId))
            {
                return _eventQueues[playerId];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Logs the id on every call, including the calls made from Dequeue and Peek.
        /// </summary>
        public bool HasCommand(string playerId)
        {
            Debug.DebugManager.Log("playerId " + playerId);
                return _eventQueues.ContainsKey(playerId);
        }

        public void Clear()
        {
        }

        public void Clear(string playerId)
        {
        }

        /// <summary>
        /// Removing an id that has no entry does nothing.
        /// </summary>
        public void ClearById(string playerId)
        {
            if (_eventQueues.ContainsKey(playerId))
            {
                _eventQueues.Remove(playerId);
            }
        }

    }
}
