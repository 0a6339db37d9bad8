/*
 * Reply to account creation, read from "result". Identity, refTimeLife and currentTime arrive as
 * strings. needConfirmByMail is also text and starts as an empty string rather than null.
 */
using System.Runtime.CompilerServices;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Registration
{
    class RegistrationResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public RegistrationResult Result;
    }
    
	class RegistrationResult : IDataSource
	{
	    [JsonName(Name = "identity")]
	    public string Identity;
	    
	    [JsonName(Name = "refTimeLife")]
	    public string RefTimeLife;
	    
	    [JsonName(Name = "currentTime")]
	    public string CurrentTime;
        
        [JsonName(Name = "needConfirmByMail")]
        public string NeedConfirmByMail = "";
	}
}
