using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleStartBattle
{
    internal class SingleStartBattleRequest : RequestBase
    {
        /// <summary>
        /// The second argument is the type the response is deserialized into.
        /// </summary>
        public SingleStartBattleRequest() : base("/api/v1/single/start", typeof(SingleStartBattleResponse))
        {
            Method = "start";
        }
    }

    internal class SingleStartBattleRequestParams : IdentityParamsBase
    {
        /// <summary>
        /// JsonFx serializes this field under the name "character".
        /// </summary>
        [JsonName(Name = "character")]
        public string Character;
    }

    internal class SingleStartBattleResponse : ResponseBase
    {
        [JsonName(Name = "result")] public SingleStartBattleResults Result;
    }

    internal class SingleStartBattleResults : IDataSource
    {
        /// <summary>
        /// Identifier returned by start, which is later sent back in the finish request.
        /// </summary>
        [JsonName(Name = "battleId")]
        public string BattleId;
    }
}
