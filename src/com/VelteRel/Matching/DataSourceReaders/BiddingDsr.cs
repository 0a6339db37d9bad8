/*
 * Third link of the matching reader chain, between InviteFriendDsr and BattleResultDsr; it handles
 * BiddingResult replies.
 */
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web.InviteFriendSync;

namespace com.VelteRel.Matching.DataSourceReaders
{
    /// <summary>
    /// Copies the bidding state into the shared BiddingState, so every holder of it sees the new
    /// values.
    /// </summary>
    public class BiddingDsr : DataSourceReaderWrapper
    {
        public BiddingDsr(IDataSourceReader childReader)
            : base(childReader, typeof(BiddingResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var matchingData = data as MatchingData;
            var result = source as BiddingResult;
            // A reply without a State block leaves the previous bidding values untouched.
            if (matchingData != null && result != null && result.State != null)
            {
                // The four fields are copied into the existing BiddingState one by one. The object
                // is never replaced (its setter is private), so holders of it see these values at
                // once.
                matchingData.BiddingState.Bid = result.State.Bid;
                matchingData.BiddingState.Bidding = result.State.Bidding;
                matchingData.BiddingState.Ready = result.State.Ready;
                matchingData.BiddingState.OppReady = result.State.OppReady;
            }
        }
    }
}
