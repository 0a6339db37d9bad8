using com.VelteRel.Games.TribalFight;

/// <summary>
/// Widget argument for a friend request counter; the count is fixed at zero here, so the widget
/// always reads as inactive.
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
                        return 0;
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
