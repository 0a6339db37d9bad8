/*
 * Readiness event holding only a player id, set either after construction or through the
 * one-argument constructor.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;
using UnityEngine;

namespace com.VelteRel.BattleServer.Events
{
    public class PlayerIsReadyEvent : IGameEvent, IParserData
    {
        public string PlayerId { get; set; }

        public PlayerIsReadyEvent()
        {
        }

        public PlayerIsReadyEvent(string playerId)
        {
            PlayerId = playerId;
        }
    }
}
