/*
 * Game event carrying only an integer timeout value, set once by its constructor.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Events
{
    public class RoundPuseEvent : IGameEvent, IParserData
    {
        public int TimeOut;

        public RoundPuseEvent(int timeOut)
        {
            TimeOut = timeOut;
        }
    }
}
