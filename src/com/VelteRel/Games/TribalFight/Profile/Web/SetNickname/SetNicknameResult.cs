/*
 * The nickname the server accepted, which SetNicknameDsr writes into the profile.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Profile.Web.SetNickname
{
    class SetNicknameResult : IDataSource
    {
        [JsonName(Name = "nickname")]
        public string Nickname;
    }
}
