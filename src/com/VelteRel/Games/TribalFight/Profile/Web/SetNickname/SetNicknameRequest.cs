/*
 * Request to the users rename endpoint with method "rename", answered by SetNicknameResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Profile.Web.SetNickname
{
    class SetNicknameRequest : RequestBase
    {
        public SetNicknameRequest() : base("/api/v1/users/rename", typeof(SetNicknameResponse))
        {
            Method = "rename";
        }
    }
}
