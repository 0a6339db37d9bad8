/*
 * Game event with no fields, so its type alone is the message; its constructor sets nothing.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Events.Boost
{
    public class SetBoostEvent : IGameEvent, IParserData
    {
	    public SetBoostEvent()
	    {
		    
	    }
	}
}
