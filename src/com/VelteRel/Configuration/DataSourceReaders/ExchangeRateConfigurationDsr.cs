/*
 * Fills the exchange rate of a ConfigurationsData from an ExchangeRateResult; the constructor
 * hands the next reader and that result type to the wrapper base.
 */
namespace com.VelteRel.Configuration.DataSourceReaders
{
    using Configuration.Web.GetExchangeRate;
    using Data;

    /// <summary>
    /// Outermost link; turns the received rate into an ExchangeRate value.
    /// </summary>
    public class ExchangeRateConfigurationDsr : DataSourceReaderWrapper
    {
        public ExchangeRateConfigurationDsr(IDataSourceReader sourceReader)
            : base(sourceReader, typeof(ExchangeRateResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            ConfigurationsData configData = data as ConfigurationsData;

            var exchangeRateResult = source as ExchangeRateResult;

            // Any other data or source type is ignored, so ExchangeRate keeps its earlier value.
            if (configData != null && exchangeRateResult != null)
            {
                // Replaces any rate read earlier.
                configData.ExchangeRate = new ExchangeRate(exchangeRateResult.Rate);
            }
        }
    }
}
