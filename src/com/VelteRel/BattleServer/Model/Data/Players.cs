/*
 * Keeps the battle's players in insertion order and finds them by a linear search on ID.
 */
using System.Collections.Generic;

namespace com.VelteRel.BattleServer.Model.Data
{
    public class Players : IGameData
    {
        private readonly List<IPlayer> _players;

        public Players()
        {
            _players = new List<IPlayer>();
        }
        
        /// <summary>
        /// Null players and players whose ID is already present are ignored, so IDs stay unique.
        /// </summary>
        public void AddPlayer(IPlayer player)
        {
            if (player != null && _players.Find(c => c.ID == player.ID) == null)
                _players.Add(player);
        }

        public IPlayer GetPlayer(string id)
        {
            return _players.Find(c => c.ID == id);
        }

        public bool Has(string id)
        {
            return _players.Find(c => c.ID == id) != null;
        }

        public int NumberOfPlayers { get { return _players.Count; } }

        /// <summary>
        /// Out-of-range indexes, negative ones included, return null rather than throwing.
        /// </summary>
        public IPlayer this[int index] { get
        {
            return index >= 0 && index < _players.Count ? _players[index] : null;
        }}

        public IGameData GetData<T>() where T : IGameData
        {
            return this is T ? this : null;
        }

        /// <summary>
        /// Keeps positions: a player that is not a T leaves default(T), which is null for classes,
        /// in its slot. With three players of which one is not a T, the result still has length 3.
        /// </summary>
        public T[] ToArray<T>() where T : IPlayer
        {
            IPlayer[] items = _players.ToArray();
            T[] result = new T[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                result[i] = items[i] is T ? (T) items[i] : default(T);
            }

            return result;
        }
    }
}
