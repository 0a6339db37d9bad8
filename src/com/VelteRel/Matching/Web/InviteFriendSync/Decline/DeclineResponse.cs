/*
 * Decline reply, shaped exactly like an EnterMatchingResponse with nothing added.
 */
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Decline {

    internal class DeclineResponse : EnterMatchingResponse {
    }
}
