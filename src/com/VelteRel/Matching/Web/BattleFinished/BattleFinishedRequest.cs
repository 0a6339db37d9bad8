/*
 * Defines the battleFinished call, sent with the battle target of ServerMatchingRequest, whose
 * reply is BattleFinishedResponse.
 */
namespace com.VelteRel.Matching.Web.BattleFinished
{
    public class BattleFinishedRequest : ServerMatchingRequest
    {
        public BattleFinishedRequest() : base(typeof(BattleFinishedResponse))
        {
            Method = "battleFinished";
        }
    } // !class

} // !namespace
