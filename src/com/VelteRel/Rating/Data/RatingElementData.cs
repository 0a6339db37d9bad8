/*
 * One rating row: user ID and name come from the constructor, while friend state, win count and
 * place are filled in afterwards.
 */
using com.VelteRel.Friends.Data;

namespace com.VelteRel.Rating.Data
{
    public class RatingElementData : IData
    {
        public string UserName;
        public string UserId;
        public FriendState FriendState;
        public int WinCount;
        public int Place;

        public RatingElementData(string userId, string userName)
        {
            UserId = userId;
            UserName = userName;
        }
    }
}
