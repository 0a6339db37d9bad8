/*
 * Base for the final reader in a chain: Read calls ReadCore only when data and source are non-null
 * and T equals TypeOfDataSourse. Otherwise it returns without doing anything.
 */
using System;
using JetBrains.Annotations;
using Privanor;

namespace com.VelteRel
{
	public abstract class DataSourceReaderCore: IDataSourceReader
	{
	    public Type TypeOfDataSourse { get; private set;}
	  	
		public DataSourceReaderCore(Type typeOfDataSourse)
		{
		    TypeOfDataSourse = typeOfDataSourse;
		}

	    public void Read<T>([NotNull] IData data, [NotNull] T source, DataSourceReaderCallback callback = null) where T : IDataSource
	    {
            // Compares the static type argument, so a matching object passed as IDataSource is
            // still dropped.
            if (data == null || source == null || typeof(T) != TypeOfDataSourse) return;

            ReadCore(data, source, callback);
        }

        protected abstract void ReadCore<T>([NotNull] IData data, [NotNull] T source, DataSourceReaderCallback callback = null);
    }
}
