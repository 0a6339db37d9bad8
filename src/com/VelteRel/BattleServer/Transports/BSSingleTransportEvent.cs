/*
 * Local transport with no network or parser: every sent event is raised straight back to this
 * transport's own listeners.
 */
using com.VelteRel.BattleServer.Model.Events;

namespace com.VelteRel.BattleServer.Transports
{
    public class BSSingleTransportEvent : BSTransportEvent
    {
        public BSSingleTransportEvent()
        {
            
        }

        public sealed override void SendEvent(IGameEvent gameEvent)
        {
            Handle(gameEvent);
        }
    }
}
