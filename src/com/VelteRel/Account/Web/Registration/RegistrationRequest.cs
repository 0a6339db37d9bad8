/*
 * Registration call that sends "createAccount" with a RegistrationRequestParams body and expects a
 * RegistrationResponse. Unlike the login parameters, these fields have no initial values, so any
 * left unassigned stay null; the uid goes out under the key "UID".
 */
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Registration
{
    internal class RegistrationRequest : AuthRequest
    {  
        public RegistrationRequest() : base(typeof(RegistrationResponse))
        {
            Method = "createAccount";
        }
    }

	class RegistrationRequestParams : com.VelteRel.Web.RequestParamsBase
	{
		[JsonName(Name = "nickname")]
        public string Nickname;
        [JsonName(Name = "login")]
        public string Login;
        [JsonName(Name = "pass")]
        public string Password;
        [JsonName(Name = "confirmPass")]
        public string ConfirmPassword;
        [JsonName(Name = "appsFlyerJsonConversionData")]
        public string AppsFlyerJsonConversionData;
        [JsonName(Name = "UID")]
        public string UID;
	}
}
