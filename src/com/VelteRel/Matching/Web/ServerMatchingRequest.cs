/*
 * Base for calls sent with the battle target rather than matcher, passing the response type
 * through to RequestBase.
 */
using com.VelteRel.Web;
using System;

namespace com.VelteRel.Matching.Web
{
    public abstract class ServerMatchingRequest : RequestBase
    {
        public ServerMatchingRequest(Type typeResponse) : base("battle", typeResponse) { }
    } // !class

} // !namespace
