/*
 * Base transport that turns incoming data into game events and raises OnEventRecieved for them.
 * Subclasses decide how SendEvent delivers outgoing events and whether Subscribe attaches to a
 * network source.
 */
using System;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Transports
{
    public abstract class BSTransportEvent
    {
        protected readonly Parser GameParser;
        
        private Action<IGameEvent> _onEventRecieved;
        public event Action<IGameEvent> OnEventRecieved
        {
            add {_onEventRecieved += value;}
            remove {_onEventRecieved -= value;}
        }

        protected BSTransportEvent()
        {
        }
        
        protected BSTransportEvent(Parser gameParser)
        {
            GameParser = gameParser;
        }

        public abstract void SendEvent(IGameEvent gameEvent);

        protected void Handle(IGameEvent gameEvent)
        {
            // Null events, including payloads that decode to something other than an IGameEvent,
            // are dropped, and so are events with no listener.
            if (gameEvent != null && _onEventRecieved != null)
                _onEventRecieved.Invoke(gameEvent);
        }

        /// <summary>
        /// Needs GameParser to be set; the parameterless constructor leaves it null.
        /// </summary>
        protected void OnResponseRecievedHandler(byte[] bytes)
        {
            Handle(GameParser.DecodingData(bytes) as IGameEvent);
        }
        
        internal virtual void Subscribe()
        {
        }

        internal virtual void Unsubscribe()
        {    
        }
    }
}
