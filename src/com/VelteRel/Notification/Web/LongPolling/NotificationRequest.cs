/*
 * Describes the getEvents call on the /events/v1 path, whose reply is read as a
 * NotificationResponse.
 */
using com.VelteRel.Notification.DataSourceReader;
using com.VelteRel.Web;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationRequest : RequestBase
	{
		public NotificationRequest ()
            : base("/events/v1", typeof(NotificationResponse))
		{
			Method = "getEvents";
		}
	}
}
