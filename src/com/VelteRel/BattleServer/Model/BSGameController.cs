/*
 * Base game controller that ties together a transport, an event handler, shared game data and a
 * step lifecycle. Events received by the transport go to the handler along with the game data.
 * Outgoing events, including those the lifecycle steps send through the SendEvent callback, leave
 * through the same transport. StartGame subscribes the transport and starts the first step, and
 * EndGame unsubscribes and stops the lifecycle. Update must be called repeatedly to drive
 * whichever step is current.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Model
{
    public abstract class BSGameController
    {
        private readonly BSTransportEvent _transportEvent;

        protected Action<IGameEvent> _onEvent;
        public event Action<IGameEvent> OnEvent
        {
            add {_onEvent += value;}
            remove {_onEvent -= value;}
        }

        private readonly IGameEventHandler _handler;
        private readonly IGameData _gameData;
        private readonly GameLifecycle _gameLifecycle;
        
        
        /// <summary>
        /// gameSteps is not checked here; a null array makes the GameLifecycle constructor throw
        /// instead.
        /// </summary>
        protected BSGameController(IGameData gameData, IGameEventHandler handler, IGameStep[] gameSteps,
            BSTransportEvent transportEvent)
        {
            
            if(transportEvent == null)
                throw new ArgumentNullException("transportEvent");
            
            if (handler == null)
                throw new ArgumentNullException("handler");

            if(gameData == null)
                throw new ArgumentNullException("gameData");
            
            _transportEvent = transportEvent;
            _handler = handler;
            _gameData = gameData;
            // SendEvent is handed to the lifecycle as its callback, so every step sends through
            // this controller's transport.
            _gameLifecycle = new GameLifecycle(gameSteps, SendEvent);
        }

        public void StartGame()
        {
            _transportEvent.Subscribe();
            _transportEvent.OnEventRecieved += OnEventRecievedHandler;
            _gameLifecycle.Start();
        }
        
        public void EndGame()
        {
            _transportEvent.Unsubscribe();
            _transportEvent.OnEventRecieved -= OnEventRecievedHandler;
            _gameLifecycle.Stop();
        }

        private void OnEventRecievedHandler(IGameEvent gameEvent)
        {
            // Null events are dropped before they reach the handler.
            if (gameEvent != null)
                _handler.Handle(gameEvent, _gameData);
        }

        public void SendEvent(IGameEvent gameEvent)
        {
            _transportEvent.SendEvent(gameEvent);
        }
        
        /// <summary>
        /// Delegates to the game data; the link found is returned as T.
        /// </summary>
        public T GetData<T>() where T : IGameData
        {
            return (T)_gameData.GetData<T>();
        }

        /// <summary>
        /// Only the current step receives the value; before StartGame there is no current step and
        /// nothing happens.
        /// </summary>
        public void Update(float value = 0.0f)
        {
            _gameLifecycle.Update(value);
        }
    }
}
