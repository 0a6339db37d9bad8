/*
 * JSON shapes for the award and lose sections of the finish result. The finish reader takes the
 * award's character name, silver and experience, and the lose section's experience, which
 * overrides the award's.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    class DSSingleBattleAward
    {
        [JsonName(Name = "character")]
        public string Character;

        [JsonName(Name = "silver")]
        public int Silver;

        [JsonName(Name = "experience")]
        public float Experience;

        [JsonName(Name = "prev_level")]
        public int PrevLevel;

        [JsonName(Name = "resources")]
        public DSSelfResources Resources;
    }

    class DSSingleBattleLose
    {
        [JsonName(Name = "experience")]
        public float Experience;

        [JsonName(Name = "prev_level")]
        public int PrevLevel;

        [JsonName(Name = "resources")]
        public DSSelfResources Resources;
    }
}
