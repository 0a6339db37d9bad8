/*
 * Reply to getEvents; its result field holds the polled events.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationResponse : ResponseBase
    {
        [JsonName (Name = "result")]
        public NotificationResults Result;
    }
}
