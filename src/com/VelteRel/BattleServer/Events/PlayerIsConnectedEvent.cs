/*
 * Player connection event with a player id, an active items array and a string-keyed attribute
 * dictionary from HasAttributes; the empty constructor leaves the id and items null.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
    public class PlayerIsConnectedEvent : HasAttributes, IGameEvent, IParserData
    {
        public string PlayerId { get; set; }       
        public string[] ActiveItems { get; set; }

        public PlayerIsConnectedEvent()
        {
            
        }

        public PlayerIsConnectedEvent(string playerId)
        {
            PlayerId = playerId;
        }
    }
}
