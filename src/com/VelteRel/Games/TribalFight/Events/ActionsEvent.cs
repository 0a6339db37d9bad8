/*
 * Game event that groups an array of action events under one string id; the parameterless
 * constructor leaves both fields null.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Events
{
    public class ActionsEvent : IGameEvent, IParserData
    {
        
        public readonly string Id;
        public ActionEvent[] Actions;

        public ActionsEvent()
        {
            
        }
        
        public ActionsEvent(string id, ActionEvent[] actions)
        {
            Id = id;
            Actions = actions;
        }
    }
}
