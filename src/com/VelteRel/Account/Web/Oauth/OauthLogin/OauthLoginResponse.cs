/*
 * Login reply: the "result" object deserializes into OauthLoginResults. It carries an identity
 * string, a flag for whether a nickname is still required, the current time as an unparsed string
 * and a uid.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.Oauth.OauthLogin {

    internal class OauthLoginResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public OauthLoginResults Result;
    }

    internal class OauthLoginResults : IDataSource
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
