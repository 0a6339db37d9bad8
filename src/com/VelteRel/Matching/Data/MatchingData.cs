using com.VelteRel.Matching.Web.InviteFriendSync;

namespace com.VelteRel.Matching.Data
{
    /// <summary>
    /// What the matcher last answered: the invitation code, the matching status, the connection
    /// to the battle server, the bidding state and the battle result.
    /// </summary>
    public class MatchingData : IData
    {
        public string Code { get; set; }

        public MatchingStatus Status { get; set; }

        /// <summary>
        /// The status of the last battle result query: "ok", "notFound" or "battleHostFailed".
        /// </summary>
        public string StatusSearchBattleResult { get; internal set; }

        public ConnectionData ConnectionInfo { get; internal set; }

        public BattleResultData BattleResult { get; internal set; }

        /// <summary>
        /// One shared object: readers and handlers write into it rather than replace it.
        /// </summary>
        public BiddingData BiddingState { get; private set; }

        public MatchingData()
        {
            BiddingState = new BiddingData();
        }
    }
}
