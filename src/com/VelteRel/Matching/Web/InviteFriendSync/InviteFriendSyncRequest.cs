using System;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    /// <summary>
    /// Base of the calls on an invitation; like every client matching call it goes to "matcher".
    /// </summary>
    public abstract class InviteFriendSyncRequest : ClientMatchingRequest
    {
        public InviteFriendSyncRequest(Type typeResponse) : base(typeResponse) { }
    } // !class
} // !namespace
