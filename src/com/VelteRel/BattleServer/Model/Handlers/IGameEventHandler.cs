/*
 * A handler chain link: Handle processes an event against the game data, and GetHandler finds the
 * link of type T.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public interface IGameEventHandler
    {
        void Handle(IGameEvent gameEvent, IGameData gameData);

        IGameEventHandler GetHandler<T>() where T : IGameEventHandler;
    }
}
