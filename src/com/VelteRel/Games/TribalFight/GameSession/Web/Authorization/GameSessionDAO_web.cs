/*
 * Declares the wire types for the session calls. Each request passes its endpoint path and
 * expected response class to RequestBase and names its Method. Parameter classes carry the JSON
 * fields that are sent. Response classes wrap a result object that implements IDataSource under
 * the JSON key "result", and the DAO passes that result to Read.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.GameSession.Web.Authorization
{
	class AuthorizationRequest : RequestBase
	{
		public AuthorizationRequest()
			: base( "/api/v1/users/login", typeof( AuthorizationResponse ) )
		{
			Method = "login";
		}
	}

	class AuthorizationRequestParams : RequestParamsBase
	{
        /// <summary>
        /// Sent as "uid"; starts as an empty string when left unset.
        /// </summary>
        [JsonName(Name="uid")]
		public string Uid = "";
	}

	class AuthorizationResponse : ResponseBase
	{
        [JsonName(Name="result")]
		public AuthorizationResults Result;
	}
	
	class AuthorizationResults : IDataSource
	{
        [JsonName(Name="identity")]
		public string Identity;
	}
}

namespace com.VelteRel.Games.TribalFight.GameSession.Web.Logout
{
	class LogoutRequest : RequestBase
	{
		public LogoutRequest()
			: base( "/api/v1/users/logout", typeof( LogoutResponse ) )
        {
            Method = "logout";
        }
	}

	class LogoutResponse : ResponseBase
	{
        [JsonName(Name="result")]
		public LogoutResult Result;
	}
	
	/// <summary>
	/// Has no fields; a successful logout still yields an instance that the DAO passes to Read.
	/// </summary>
	class LogoutResult : IDataSource
	{
	}
}

namespace com.VelteRel.Games.TribalFight.GameSession.Web.OauthLogin
{
	class OauthLoginRequest : RequestBase
	{
		public OauthLoginRequest()
			: base( "/api/v1/users/oauth_login", typeof( Registration.RegistrationResponse ) )
		{
			Method = "oauth_login";
        }
	}

    /// <summary>
    /// Inherits Identity from IdentityParamsBase, so the request carries identity, provider and
    /// token together.
    /// </summary>
    class OauthLoginRequestParams : IdentityParamsBase
	{
        [JsonName(Name="provider")]
		public string Provider;

        [JsonName(Name="token")]
		public string Token;
	}

}

namespace com.VelteRel.Games.TribalFight.GameSession.Web.Registration
{
	class RegistrationRequest : RequestBase
	{
		public RegistrationRequest()
			: base( "/api/v1/users/registration", typeof( RegistrationResponse ) )
        {
            Method = "registration";
        }
	}

    class RegistrationRequestParams : RequestParamsBase
	{
        [JsonName(Name="nickname")]
		public string Nickname;
	}

	class RegistrationResponse : ResponseBase
	{
        [JsonName(Name="result")]
		public RegistrationResult Result;
	}
	
	class RegistrationResult : IDataSource
	{
        [JsonName(Name="identity")]
		public string Identity;

        /// <summary>
        /// Starts as an empty string and keeps it unless the response supplies uid.
        /// </summary>
        [JsonName(Name="uid")]
		public string Uid = "";
	}
}
