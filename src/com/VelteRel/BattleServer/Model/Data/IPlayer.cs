/*
 * Something in the game that is identified by a string ID.
 */
namespace com.VelteRel.BattleServer.Model.Data
{
    public interface IPlayer
    {
        string ID { get; }
    }
}
