namespace com.VelteRel.Matching.Data
{
    /// <summary>
    /// Outcome of a finished battle as the result windows show it: who won, who lost, and the
    /// award.
    /// </summary>
    public class BattleResultData
    {
        public string WinnerName;
        public string LoserName;

        /// <summary>
        /// True when the player on this device won.
        /// </summary>
        public bool WinnersStatus;

        public float Award;
        public CurrencyType AwardType;
    }
}
