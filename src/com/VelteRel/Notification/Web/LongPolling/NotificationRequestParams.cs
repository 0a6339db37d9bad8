/*
 * Parameters of the getEvents call: the ack counter and the caller identity, under the keys ack
 * and identity.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationRequestParams : RequestParamsBase
	{
		[JsonName (Name = "ack")]
		public int Ack;

        [JsonName (Name = "identity")]
        public string Identity;

	}
}
