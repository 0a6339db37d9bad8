using System;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web
{

    /// <summary>
    /// Account data calls share the users path; Method selects the call.
    /// </summary>
    internal class AccountRequest : RequestBase
    {
        public AccountRequest(Type typeResponse) : base ("/api/v1/users", typeResponse) { }
    }
}
