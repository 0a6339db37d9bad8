/*
 * Reply to inviteFriend. The JSON result object holds the invitation code, exposed through
 * InviteFriendResult as an IDataSource.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend {

    internal class InviteFriendResponse : ResponseBase {
        #region Variables

        [JsonName(Name = "result")]
        public InviteFriendResult Result;

        #endregion
    }

    public class InviteFriendResult : IDataSource {
        [JsonName(Name = "code")]
        public string Code;
    }
}
