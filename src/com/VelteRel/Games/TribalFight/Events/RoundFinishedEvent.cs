/*
 * Game event with no fields that marks a finished round by its type alone.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Events
{
    public class RoundFinishedEvent : IGameEvent, IParserData
    {
        public RoundFinishedEvent()
        {
            
        }
    }
}
