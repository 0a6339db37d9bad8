/*
 * Identity plus the battle id from the start response and whether the player won.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    class SingleFinishBattleRequestParams : IdentityParamsBase
    {
        [JsonName(Name = "battle_id")]
        public string BattleId;

        [JsonName(Name = "winner")]
        public bool Winner;
    }
}
