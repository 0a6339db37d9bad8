using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Data
{
    /// <summary>
    /// Outcome of a battle; the web result fills WinnerName, a local fight fills the rest.
    /// </summary>
    public class BattleResultData
    {
        [JsonName(Name = "winnerName")]
        public string WinnerName;

        public string LoserName;

        /// <summary>
        /// True when the local player won.
        /// </summary>
        public bool WinnersStatus;

        public float Award;
        public CurrencyType AwardType;
    }
}
