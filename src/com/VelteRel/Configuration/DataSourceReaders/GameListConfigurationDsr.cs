/*
 * Reader in the configuration chain that wraps another reader and handles GetGameListResult by
 * assigning its game list to ConfigurationsData.
 */
namespace com.VelteRel.Configuration.DataSourceReaders
{
    using Configuration.Web.GetGameList;
    using Data;

    public class GameListConfigurationDsr : DataSourceReaderWrapper
    {
        public GameListConfigurationDsr(IDataSourceReader sourceReader)
            : base(sourceReader, typeof(GetGameListResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            ConfigurationsData configData = data as ConfigurationsData;

            var gameListConfigResult = source as GetGameListResult;

            // A non-matching data or source object leaves the current game list as it is.
            if (configData != null && gameListConfigResult != null)
            {
                configData.GameList = gameListConfigResult.GameList;
            }
        }
    }
}
