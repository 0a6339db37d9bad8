/*
 * Marks game events as data that the Net.Parse parser handles.
 */
namespace com.VelteRel.BattleServer.Model.Events
{
    public interface IGameEvent : Net.Parse.IParserData
    {
    }
}
