/*
 * Maps the award and lose parts of a single-player battle result from JSON: JsonFx fills Award
 * from the award object (silver, exp, character) and Lose from the lose object (exp).
 */
using com.VelteRel.Games.TribalFight.Single.Web.SingleProgress;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    internal partial class SingleFinishBattleResults : IDataSource
    {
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
