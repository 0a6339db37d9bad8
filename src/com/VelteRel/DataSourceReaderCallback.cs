/*
 * Receives the data that a data source reader produced.
 */
namespace com.VelteRel
{
    public delegate void DataSourceReaderCallback(IData data);
}
