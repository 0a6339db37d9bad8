/*
 * Base for user requests that fixes the "/api/v1/users" endpoint and passes the response type
 * through.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.Oauth
{

    internal class OauthRequest : RequestBase
    {
        public OauthRequest(Type typeResponse) : base ("/api/v1/users", typeResponse) { }
    }
}
