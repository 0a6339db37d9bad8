/*
 * Result payload of a poll: the server's num counter and the array of events.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationResults: IDataSource
    {
        [JsonName (Name = "num")]
        public int Num;

        [JsonName (Name = "events")]
        public WebNotificationEvent[] Events;
    }
}
