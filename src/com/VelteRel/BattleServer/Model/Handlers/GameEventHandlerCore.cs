/*
 * Base for handlers with no child: GetHandler returns this handler when it is of type T and null
 * otherwise.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public abstract class GameEventHandlerCore : IGameEventHandler
    {
        public abstract void Handle(IGameEvent gameEvent, IGameData gameData);

        public IGameEventHandler GetHandler<T>() where T : IGameEventHandler
        {
            if(this is T)
                return this;
            return null;
        }
    }
}
