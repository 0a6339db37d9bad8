/*
 * Handlers form a chain: each wrapper logs the event, runs its own OwnHandle and then passes the
 * same event and data to its child, if it has one. GetHandler walks the chain from this wrapper
 * downward and returns the first handler of type T, or null if none matches.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using Privanor;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public abstract class GameEventHandlerWrapper : IGameEventHandler
    {
        private readonly IGameEventHandler _childHandler;
        private Logger log = LogManager.GetLogger("GameEventHandlerWrapper");
        
        public GameEventHandlerWrapper(IGameEventHandler childHandler)
        {
            _childHandler = childHandler;
        }

        public void Handle(IGameEvent gameEvent, IGameData gameData)
        {
            log.Debug("Handle"+gameEvent);
            // Own handling runs before the child's, so outer wrappers see and change the data
            // first.
            OwnHandle(gameEvent, gameData);
            if (_childHandler != null)
                _childHandler.Handle(gameEvent, gameData);
        }

        protected abstract void OwnHandle(IGameEvent gameEvent, IGameData gameData);

        public IGameEventHandler GetHandler<T>() where T : IGameEventHandler
        {
            if(this is T)
                return this;

            if (_childHandler != null)
                return _childHandler.GetHandler<T>();
            
            return null;
        }
    }
}
