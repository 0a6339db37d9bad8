/*
 * Event that carries the id of the player declared the winner; WinEventHandler reads it to force a
 * victory.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Events
{
    public class WinEvent : IGameEvent, IParserData
    {
        public string PlayerId;

        public WinEvent( string playerId )
        {
            PlayerId = playerId;
        }
    }
}
