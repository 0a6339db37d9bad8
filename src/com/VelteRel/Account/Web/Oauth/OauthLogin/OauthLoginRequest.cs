/*
 * Login request on the users endpoint with method "oauthLogin", answered by OauthLoginResponse.
 */
namespace com.VelteRel.Account.Web.Oauth.OauthLogin {
    internal class OauthLoginRequest : OauthRequest {
        public OauthLoginRequest() : base(typeof(OauthLoginResponse))
        {
            Method = "oauthLogin";
        }
    }
}
