/*
 * Shapes the reply to the login call. The deserializer fills AuthorizationResults from the
 * "result" object: the session identity, whether a nickname must still be chosen, the server's
 * current time as text, and the uid.
 */
using System.Runtime.CompilerServices;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Authorization
{
    class AuthorizationResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public AuthorizationResults Result;
    }
    
	class AuthorizationResults : IDataSource
	{
	    [JsonName(Name = "identity")]
	    public string Identity;
	    
	    [JsonName(Name = "required_nickname")]
	    public bool IsRequiredNickname;

	    [JsonName(Name = "currentTime")]
	    public string CurrentTime;
	    
	    [JsonName(Name = "uid")]
        public string Uid;
	}
}
