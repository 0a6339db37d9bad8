/*
 * Battle-end event carrying winner and loser as public strings; the parameterless constructor
 * leaves both null, and the other constructor sets both.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
    public class BattleFinishedEvent : IGameEvent, IParserData
    {
        public string Winned;
        public string Loose;

        public BattleFinishedEvent()
        {
        }

        public BattleFinishedEvent(string winned, string loose)
        {
            Winned = winned;
            Loose = loose;
        }
    }
}
