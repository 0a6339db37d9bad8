/*
 * Server-side transport that encodes outgoing events with the parser and sends them through
 * NetServer. After Subscribe, it decodes NetServer responses into incoming events.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Transports
{
    public class BSMultiplayerServerTransportEvent : BSTransportEvent
    {
        public BSMultiplayerServerTransportEvent(Parser gameParser) : base(gameParser)
        {
        }

        public sealed override void SendEvent(IGameEvent gameEvent)
        {
            // With no parser, events are not sent at all.
            if (GameParser != null)
                NetServer.SendRequest(GameParser.EncodingData(gameEvent));
        }

        internal override void Subscribe()
        {
            NetServer.ResponseRecieved += OnResponseRecievedHandler;
        }

        internal override void Unsubscribe()
        {
            NetServer.ResponseRecieved -= OnResponseRecievedHandler;
        }
    }
}
