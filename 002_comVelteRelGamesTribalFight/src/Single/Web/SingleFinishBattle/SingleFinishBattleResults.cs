using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    /// <summary>
    /// The finish reply. Award or Lose is read to build the reward, and the report is not read by
    /// this module.
    /// </summary>
    class SingleFinishBattleResults : IDataSource
    {
        [JsonName(Name = "report")]
        public DSReport Report;

        [JsonName(Name = "award")]
        public DSSingleBattleAward Award;

        /// <summary>
        /// Present when the battle was lost, and its experience takes priority.
        /// </summary>
        [JsonName(Name = "lose")]
        public DSSingleBattleLose Lose;

        [JsonName(Name = "progress")]
        public DSSingleProgress Progress;
    }
}
