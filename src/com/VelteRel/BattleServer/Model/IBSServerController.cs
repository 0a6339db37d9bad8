/*
 * Lets callers tell the server controller that a player disconnected.
 */
namespace com.VelteRel.BattleServer.Model
{
    public interface IBSServerController
    {
        void PlayerDisconnected(string playerId);
    }
}
