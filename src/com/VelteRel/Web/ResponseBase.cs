/*
 * Common reply envelope: the ok flag, method, error and notifications are read from JSON. Their
 * setters are internal, so only this assembly fills them.
 */
namespace com.VelteRel.Web
{
    public class ResponseBase
    {
        /// <summary>
        /// Back-reference to the request that produced this reply, excluded from JSON.
        /// </summary>
        [Pathfinding.Serialization.JsonFx.JsonIgnore]
        public RequestBase Request { get; set; }

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "ok")]
        public bool Ok { get; internal set; }

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "method")]
        public string Method { get; internal set; }

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "error")]
        public WebError Error { get; internal set; }

        [Pathfinding.Serialization.JsonFx.JsonName("notifs")]
        internal WebNotification[] Notifications { get; set; }
    }
}
