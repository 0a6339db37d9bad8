using System;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web
{

    /// <summary>
    /// Login and sign-up share the users path; Method selects the call.
    /// </summary>
    internal class AuthRequest : RequestBase
    {
        public AuthRequest(Type typeResponse) : base ("/api/v1/users", typeResponse) { }
    }
}
