/*
 * Finish-battle envelope: change_ts as an integer and the result that SingleDAO reads.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    class SingleFinishBattleResponse : ResponseBase
    {
        [JsonName(Name = "change_ts")]
        public int ChangeTime;

        [JsonName(Name = "result")]
        public SingleFinishBattleResults Result;
    }
}
