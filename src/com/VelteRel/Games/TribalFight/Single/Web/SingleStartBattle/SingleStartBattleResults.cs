/*
 * Battle id issued at start and sent back in the finish request.
 */
using System;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleStartBattle
{
    class SingleStartBattleResults : IDataSource
    {
        [JsonName(Name="battle_id")]
        public string BattleId;
    }
}
