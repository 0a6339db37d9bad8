/*
 * Rename reply whose "result" object is parsed into SetNicknameResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Profile.Web.SetNickname
{
    class SetNicknameResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public SetNicknameResult Result;
    }
}
