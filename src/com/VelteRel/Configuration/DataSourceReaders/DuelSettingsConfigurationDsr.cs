/*
 * Reader in the configuration chain that wraps another reader and handles
 * GetBetForDuelsConfigurationResult by replacing the duel bet list and duel period on
 * ConfigurationsData.
 */
namespace com.VelteRel.Configuration.DataSourceReaders
{
    using Configuration.Web.GetBetForDuelsConfiguration;
    using Data;

    public class DuelSettingsConfigurationDsr : DataSourceReaderWrapper
    {
        public DuelSettingsConfigurationDsr(IDataSourceReader sourceReader)
            : base(sourceReader, typeof(GetBetForDuelsConfigurationResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            ConfigurationsData configData = data as ConfigurationsData;

            var betsForDuelsConfigResult = source as GetBetForDuelsConfigurationResult;

            // If either cast fails, the data is left untouched; on success both fields are
            // replaced together from the same result.
            if (configData != null && betsForDuelsConfigResult != null)
            {
                configData.BetsForDuels = new BetForDuelsList(betsForDuelsConfigResult.BetsForDuels);
                configData.PeriodForDuels = betsForDuelsConfigResult.Period;
            }
        }
    }
}
