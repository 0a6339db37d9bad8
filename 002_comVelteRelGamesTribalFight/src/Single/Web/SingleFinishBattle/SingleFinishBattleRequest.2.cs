using com.VelteRel.Games.TribalFight.Single.Web.SingleProgress;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    internal class SingleFinishBattleRequest : RequestBase
    {
        public SingleFinishBattleRequest() : base("/api/v1/single/finish", typeof(SingleFinishBattleResponse))
        {
            Method = "finish";
        }
    }

    internal class SingleFinishBattleRequestParams : IdentityParamsBase
    {
        /// <summary>
        /// Must be the battleId received from the start response.
        /// </summary>
        [JsonName(Name = "battleId")]
        public string BattleId;

        /// <summary>
        /// True if the player won.
        /// </summary>
        [JsonName(Name = "winner")]
        public bool Winner;
    }

    internal class SingleFinishBattleResponse : ResponseBase
    {
        [JsonName(Name = "result")] public SingleFinishBattleResults Result;
    }

    /// <summary>
    /// Both award and lose appear as fields, and which of them the server fills is not shown here.
    /// </summary>
    internal class SingleFinishBattleResults : IDataSource
    {
        [JsonName(Name = "progress")]
        public DSSingleProgress Progress;

        [JsonName(Name = "award")]
        public DSSingleAward Award;

        [JsonName(Name = "lose")]
        public DSSingleLose Lose;
    }

    internal class DSSingleAward
    {
        [JsonName(Name = "silver")]
        public int Silver;
        [JsonName(Name = "exp")]
        public int Experience;
        [JsonName(Name = "character")]
        public string Character;
    }

    internal class DSSingleLose
    {
        [JsonName(Name = "exp")]
        public int Experience;
    }
}
