/*
 * Accept reply type; it inherits every field from BiddingResponse and adds none.
 */
using com.VelteRel.Web;
using com.VelteRel.Matching.Web.InviteFriendSync;
using com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Accept {

    internal class AcceptResponse : BiddingResponse {
    }
}
