/*
 * One link of a reader chain that reads sources into IData.
 */
using System;

namespace com.VelteRel
{
    public interface IDataSourceReader
    {
        Type TypeOfDataSourse { get; }

        void Read<T>(IData data, T source, DataSourceReaderCallback callback = null) where T : IDataSource;
    }
}
