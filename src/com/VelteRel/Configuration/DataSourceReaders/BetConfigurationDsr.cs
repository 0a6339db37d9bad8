/*
 * Innermost reader of the configuration chain. It is constructed with GetBetConfigurationResult as
 * its source type and replaces the bet list when given that result together with a
 * ConfigurationsData.
 */
namespace com.VelteRel.Configuration.DataSourceReaders
{
    using Configuration.Web.GetBetConfiguration;
    using Data;

    public class BetConfigurationDsr : DataSourceReaderCore
    {
        public BetConfigurationDsr()
            : base(typeof(GetBetConfigurationResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            ConfigurationsData configData = data as ConfigurationsData;

            var betConfigResult = source as GetBetConfigurationResult;

            // If either cast fails, the method returns without changing the data.
            if (configData != null && betConfigResult != null)
            {
                configData.Bets = new BetList(betConfigResult.Bets);
            }
        }
    }
}
