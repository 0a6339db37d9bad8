using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    /// <summary>
    /// Parameters of the calls on an invitation: the identity and the invitation code.
    /// </summary>
    public class InviteFriendSyncParams : ClientMatchingRequestParams
    {
        [JsonName(Name = "code")]
        public string Code;
    }
}
