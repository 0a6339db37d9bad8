using com.VelteRel.Matching.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.GetBattleResult
{
    internal class GetBattleResultResponse : ResponseBase
    {
        [JsonName(Name = "result")] public GetBattleResultResult Result;
    }

    /// <summary>
    /// Status is "ok", "notFound" or "battleHostFailed"; BattleResult is set only with "ok".
    /// </summary>
    public class GetBattleResultResult : IDataSource
    {
        [JsonName(Name = "status")] public string Status;
        [JsonName(Name = "battleResult")] public BattleResultData BattleResult;
    } // !class

} // !namespace
