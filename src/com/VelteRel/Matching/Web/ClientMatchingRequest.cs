/*
 * Base for client calls, passing the matcher target and the response type to RequestBase.
 */
using com.VelteRel.Web;
using System;

namespace com.VelteRel.Matching.Web
{
    public abstract class ClientMatchingRequest : RequestBase
    {
        public ClientMatchingRequest(Type typeResponse) : base("matcher", typeResponse) { }
    } // !class
} // !namespace
