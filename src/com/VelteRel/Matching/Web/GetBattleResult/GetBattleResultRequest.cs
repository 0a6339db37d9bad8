using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.GetBattleResult
{
    /// <summary>
    /// Asks the matcher for the result of an online battle.
    /// </summary>
    internal class GetBattleResultRequest : ClientMatchingRequest
    {
        public GetBattleResultRequest() : base(typeof(GetBattleResultResponse))
        {
            Method = "getBattleResult";
        }
    }

    public class GetBattleResultRequestParams : ClientMatchingRequestParams
    {
        [JsonName(Name = "battleId")]
        public string BattleId;
    } // !class

} // !namespace
