/*
 * Identity parameters plus the wanted nickname, sent as "nickname".
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Profile.Web.SetNickname
{
    class SetNicknameRequestParams : IdentityParamsBase
    {
        [JsonName(Name = "nickname")]
        public string Nickname;
    }
}
