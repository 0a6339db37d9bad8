/*
 * Defines the "registerLogin" call and the parameter body it sends. The call expects an
 * AuthorizationResponse, and each JsonName attribute fixes that field's key in the serialized
 * request.
 */
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Authorization
{
    internal class AuthorizationRequest : AuthRequest
    {  
        public AuthorizationRequest() : base(typeof(AuthorizationResponse))
        {
            Method = "registerLogin";
        }
    }

    class AuthorizationRequestParams : com.VelteRel.Web.RequestParamsBase
    {
        [JsonName(Name = "appsFlyerJsonConversionData")]
        public string AppsFlyerJsonConversionData;
		/// <summary>
		/// Login, nickname, password and uid start as empty strings rather than null.
		/// </summary>
		[JsonName(Name = "login")]
		public string Login = "";
		[JsonName(Name = "nickname")]
        public string Nickname = "";
        [JsonName(Name = "pass")]
        public string Password = "";
        [JsonName(Name = "uid")]
        public string Uid = "";
    }
}
