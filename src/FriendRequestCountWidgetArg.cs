using com.VelteRel.Games.TribalFight;

/// <summary>
/// Widget argument for a friend request counter: the friend requests waiting for an answer.
/// </summary>
public class FriendRequestCountWidgetArg : IFriendRequestCountWidgetArg
{

        private readonly CharacterType _characterType;

        public FriendRequestCountWidgetArg()
        {
        }

        public int Count
        {
                get
                {
                        return Game.Friends.Data.CountRequest;
                }
        }

        public bool IsActive
        {
                get
                {
                        // Active only when there is at least one request; a zero count hides the
                        // counter.
                        return Count == 0 ? false : true;
                }
        }

}
