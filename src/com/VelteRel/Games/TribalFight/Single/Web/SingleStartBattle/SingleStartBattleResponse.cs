/*
 * Start-battle envelope whose result carries the new battle id.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleStartBattle
{
    class SingleStartBattleResponse : ResponseBase
    {
        [JsonName(Name="result")]
        public SingleStartBattleResults Result;
    }
}
