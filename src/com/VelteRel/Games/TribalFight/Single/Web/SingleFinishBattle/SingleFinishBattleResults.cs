/*
 * Holds the finish result's report and post-battle progress; the finish reader turns Progress into
 * SingleProgressData.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    partial class SingleFinishBattleResults : IDataSource
    {
        [JsonName(Name = "report")]
        public DSReport Report;

        [JsonName(Name = "progress")]
        public DSSingleProgress Progress;
    }
}
