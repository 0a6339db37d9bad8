/*
 * Marker event for the start of a battle; it carries no data.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
    public class BeginigBattleEvent : IGameEvent, IParserData
    {
    }
}
