/*
 * Connection event variant carrying a player id plus integer avatar and aura values. Both
 * constructors also start the inherited attribute dictionary empty through the HasAttributes
 * default constructor.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
    public class PlayerIsConnectedTFEvent : HasAttributes, IGameEvent, IParserData
    {
        public int Avatar { get; set; }    
        public int Aura { get; set; }
        public string PlayerId { get; set; }

        public PlayerIsConnectedTFEvent()
        {
        }

        public PlayerIsConnectedTFEvent(string playerId, int avatar, int aura)
        {
            Avatar = avatar;
            Aura = aura;
            PlayerId = playerId;
        }
    }
}
