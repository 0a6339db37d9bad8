/*
 * Login parameters: a token, a social platform string under "social_platform", an id, a uid and a
 * conversion data string. Each is serialized under the JSON key shown above it.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.Oauth.OauthLogin
{

    internal class OauthLoginRequestParams : RequestParamsBase
    {
        [JsonName(Name = "token")]
        public string Token;

        [JsonName(Name = "social_platform")]
        public string SocialPlatformType;

        [JsonName(Name = "id")]
        public string Id;
        
        [JsonName(Name = "appsFlyerJsonConversionData")]
        public string AppsFlyerJsonConversionData;

        [JsonName(Name = "uid")]
        public string Uid;
    }
}
