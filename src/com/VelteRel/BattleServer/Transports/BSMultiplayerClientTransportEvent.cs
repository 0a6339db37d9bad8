/*
 * Client-side transport that encodes outgoing events with the parser and sends them through
 * NetClient. After Subscribe, it decodes NetClient responses into incoming events.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Transports
{
    public class BSMultiplayerClientTransportEvent : BSTransportEvent
    {
        public BSMultiplayerClientTransportEvent(Parser gameParser) : base(gameParser)
        {
        }

        public sealed override void SendEvent(IGameEvent gameEvent)
        {
            // With no parser, events are not sent at all.
            if (GameParser != null)
                NetClient.SendRequest(GameParser.EncodingData(gameEvent));
        }
        
        internal override void Subscribe()
        {
            NetClient.ResponseRecieved += OnResponseRecievedHandler;
        }
        
        internal override void Unsubscribe()
        {
            NetClient.ResponseRecieved -= OnResponseRecievedHandler;
        }
    }
}
