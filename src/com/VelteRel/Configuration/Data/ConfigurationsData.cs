namespace com.VelteRel.Configuration.Data
{
    /// <summary>
    /// All configurations in one data object; each reader fills only its own part, and parts not
    /// yet loaded stay null.
    /// </summary>
    public class ConfigurationsData : IData
    {
        public BetList Bets { get; set; }
        public BetForDuelsList BetsForDuels { get; set; }
        public ExchangeRate ExchangeRate { get; set; }
        public GameDataConfiguration[] GameList { get; set; }
        public int PeriodForDuels { get; set; }
    }
}
