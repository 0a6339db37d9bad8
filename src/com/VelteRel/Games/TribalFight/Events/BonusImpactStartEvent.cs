/*
 * Game event that carries only the string id of one player, set once by its constructor.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Events
{
    public class BonusImpactStartEvent : IGameEvent, IParserData
    {
        public string PlayerId;

        public BonusImpactStartEvent(string playerId)
        {
            PlayerId = playerId;
        }
    }
}
