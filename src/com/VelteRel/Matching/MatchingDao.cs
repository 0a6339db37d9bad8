/*
 * Sends the matcher's queries and reads their replies into one MatchingData through a chain of
 * four readers. Each public Send method builds its request and parameters, stamping IDENTITY on
 * the client-side ones. It then hands the request to SendQuery, to SendBiddingQuery (which fills
 * the shared bidding parameters first), or straight to SendRequest when no reply needs reading.
 * SendQuery picks the typed result out of the response and passes it to Read, and only then calls
 * back, so a callback sees Data already updated.
 */
using System;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.DataSourceReaders;
using com.VelteRel.Matching.Web;
using com.VelteRel.Matching.Web.BattleFinished;
using com.VelteRel.Matching.Web.BattleTraining;
using com.VelteRel.Matching.Web.CheckStatus;
using com.VelteRel.Matching.Web.EnterMatching;
using com.VelteRel.Matching.Web.GetBattleResult;
using com.VelteRel.Matching.Web.InviteFriendSync;
using com.VelteRel.Matching.Web.InviteFriendSync.Accept;
using com.VelteRel.Matching.Web.InviteFriendSync.Approve;
using com.VelteRel.Matching.Web.InviteFriendSync.Bid;
using com.VelteRel.Matching.Web.InviteFriendSync.Decline;
using com.VelteRel.Matching.Web.InviteFriendSync.Disprove;
using com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend;
using com.VelteRel.Matching.Web.InviteFriendSync.OfferBid;
using com.VelteRel.Matching.Web.LeaveMatching;
using com.VelteRel.Matching.Web.ServerStarted;
using com.VelteRel.Web;

namespace com.VelteRel.Matching
{
    /// <summary>
    /// Each query keeps its own request, so a status poll in flight does not block a leave or a
    /// bid. A reply is read into Data and the callback runs only when the reply is Ok.
    /// </summary>
    public class MatchingDao : DAOBase
    {
        /// <summary>
        /// The chain runs from outermost to innermost: matching result, invitation code, bidding
        /// state, battle result. BattleResultDsr has no child and so ends it. Data starts as a
        /// fresh MatchingData owned by this DAO.
        /// </summary>
        public MatchingDao(IWebController webController) : base(
            new MatchingData(), webController,
            new MatchingResultDsr(
                new InviteFriendDsr(
                    new BiddingDsr(
                        new BattleResultDsr()))))
        {
        }

        /// <summary>
        /// Hides the base Data behind a cast. The cast holds because the constructor always passes
        /// a MatchingData.
        /// </summary>
        public new MatchingData Data
        {
            get { return (MatchingData) base.Data; }
        }

        /// <summary>
        /// No reader runs from here and no callback is given.
        /// </summary>
        public void SendBattleTrainingQuery()
        {
            SendRequest(new BattleTrainingRequest(), null);
        }

        /// <summary>
        /// Going back to the main menu leaves the matcher; the reply is read like any leave.
        /// </summary>
        public void SendMainMenuQuery(Action callback)
        {
            // As with any leave, the callback runs only for an Ok reply.
            SendLeaveMatchingQuery(callback);
        }

        public void SendEnterMatchingQuery(string code, string gameId, BetForDuels bet, Action callback)
        {
            // bet must not be null: Id and Value are read from it while the parameters are built,
            // before anything is sent. The same holds for invite, decline and accept.
            var request = new EnterMatchingRequest
            {
                Parameters = new EnterMatchingRequestParams
                {
                    Identity = IDENTITY,
                    Code = code,
                    BetId = bet.Id,
                    BetValue = bet.Value,
                    GameId = gameId
                }
            };
            // The lambda expects an EnterMatchingResponse; any other response type throws
            // InvalidCastException inside the reply handler.
            SendQuery(request, response => ((EnterMatchingResponse) response).Result, callback);
        }

        public void SendInviteFriendQuery(string friendId, string gameId, BetForDuels bet, Action callback)
        {
            var request = new InviteFriendRequest
            {
                Parameters = new InviteFriendRequestParams
                {
                    Identity = IDENTITY,
                    FriendId = friendId,
                    BetId = bet.Id,
                    BetValue = bet.Value,
                    GameId = gameId
                }
            };
            // Same build-and-send pattern as entering, with the friend id in place of the code.
            SendQuery(request, response => ((InviteFriendResponse) response).Result, callback);
        }

        public void SendDeclineQuery(string code, string gameId, BetForDuels bet, Action callback)
        {
            var request = new DeclineRequest
            {
                Parameters = new DeclineRequestParams
                {
                    Identity = IDENTITY,
                    Code = code,
                    BetId = bet.Id,
                    BetValue = bet.Value,
                    GameId = gameId
                }
            };
            // Decline sends the same fields as accept but reads its own DeclineResponse rather
            // than a bidding reply.
            SendQuery(request, response => ((DeclineResponse) response).Result, callback);
        }

        public void SendAcceptQuery(string code, string gameId, BetForDuels bet, Action callback)
        {
            var request = new AcceptRequest
            {
                Parameters = new AcceptRequestParams
                {
                    Identity = IDENTITY,
                    Code = code,
                    BetId = bet.Id,
                    BetValue = bet.Value,
                    GameId = gameId
                }
            };
            // Accepting an invitation is answered with a BiddingResponse, the same response type
            // the four bidding queries read.
            SendQuery(request, response => ((BiddingResponse) response).Result, callback);
        }

        public void SendBidQuery(string code, int betValue, Action callback)
        {
            // Example: SendBidQuery("AB12", 50, cb) builds a BidRequest with Code "AB12" and
            // BetValue 50. SendBiddingQuery then adds IDENTITY and sends it, and cb runs after the
            // BiddingResponse result is read.
            SendBiddingQuery(new BidRequest(), new BidRequestParams { Code = code, BetValue = betValue }, callback);
        }

        public void SendApproveQuery(string code, int betValue, Action callback)
        {
            SendBiddingQuery(new ApproveRequest(), new BidRequestParams { Code = code, BetValue = betValue }, callback);
        }

        public void SendDisproveQuery(string code, int betValue, Action callback)
        {
            SendBiddingQuery(new DisproveRequest(), new BidRequestParams { Code = code, BetValue = betValue }, callback);
        }

        public void SendOfferBidQuery(string code, Action callback)
        {
            // OfferBid sends only the code; no bet value goes with it.
            SendBiddingQuery(new OfferBidRequest(), new InviteFriendSyncParams { Code = code }, callback);
        }

        public void SendGetBattleResultQuery(string battleId, Action callback)
        {
            var request = new GetBattleResultRequest
            {
                Parameters = new GetBattleResultRequestParams
                {
                    Identity = IDENTITY,
                    BattleId = battleId
                }
            };
            // Only the identity and the battle id go out.
            SendQuery(request, response => ((GetBattleResultResponse) response).Result, callback);
        }

        public void SendLeaveMatchingQuery(Action callback)
        {
            var request = new LeaveMatchingRequest
            {
                Parameters = new ClientMatchingRequestParams { Identity = IDENTITY }
            };
            // Leave and check status both send just the identity in a ClientMatchingRequestParams.
            SendQuery(request, response => ((LeaveMatchingResponse) response).Result, callback);
        }

        public void SendCallCheckStatusQuery(Action callback)
        {
            var request = new CheckStatusRequest
            {
                Parameters = new ClientMatchingRequestParams { Identity = IDENTITY }
            };
            SendQuery(request, response => ((CheckStatusResponse) response).Result, callback);
        }

        /// <summary>
        /// Sent by the battle server once it listens; no answer is awaited.
        /// </summary>
        public void SendServerStartedQuery(string battleId, string host, int port, string map)
        {
            // These server-side parameters carry no IDENTITY: the battle is named by battleId and
            // its endpoint by host, port and map.
            var request = new ServerStartedRequest
            {
                Parameters = new ServertMatchingRequestParams
                {
                    BattleId = battleId,
                    ConnectionData = new ConnectionData { Host = host, Port = port, Map = map }
                }
            };
            SendRequest(request, null);
        }

        /// <summary>
        /// Sent by the battle server when the battle ends; onCompleted runs when the answer arrives.
        /// </summary>
        public void SendBattleIsFinishedQuery(string battleId, string winnerId, string loserId, string betId, int betValue, bool isDraw, BattleType battleType, Action onCompleted = null)
        {
            var request = new BattleFinishedRequest
            {
                Parameters = new BattleFinishedRequestParams
                {
                    Identity = IDENTITY,
                    BattleId = battleId,
                    Results = new BattleFinishedResults
                    {
                        BattleId = battleId,
                        BattleType = battleType,
                        WinnerId = winnerId,
                        LoserId = loserId,
                        IsDraw = isDraw,
                        BetId = betId,
                        BetValue = betValue
                    }
                }
            };
            // Unlike SendQuery, this neither checks the reply for Ok nor reads it into Data;
            // onCompleted is handed straight to SendRequest.
            SendRequest(request, onCompleted);
        }

        private void SendBiddingQuery(InviteFriendSyncRequest request, InviteFriendSyncParams parameters, Action callback)
        {
            // Identity is set here, so the four bidding callers build their parameters without it;
            // it overwrites any value they set.
            parameters.Identity = IDENTITY;
            request.Parameters = parameters;
            SendQuery(request, response => ((BiddingResponse) response).Result, callback);
        }

        /// <summary>
        /// The result is read with its own static type, because each reader matches on it.
        /// </summary>
        private void SendQuery<T>(RequestBase request, Func<ResponseBase, T> result, Action callback) where T : IDataSource
        {
            SendRequest(request, () =>
            {
                // A missing or failed reply skips both Read and the callback, so the caller hears
                // nothing back and nothing here reports the failure.
                if (request.Response != null && request.Response.Ok)
                {
                    Read(result(request.Response));
                    // callback may be null; the reply is still read.
                    if (callback != null)
                        callback();
                }
            });
        }
    }
}
