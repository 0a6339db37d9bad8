/*
 * Link in a chain of data source readers. Read handles a source itself when T equals
 * TypeOfDataSourse and otherwise passes it to the child reader. A chain ending in a
 * DataSourceReaderCore, such as GetAccountDsr, drops any source type that no link matches.
 */
using System;
using JetBrains.Annotations;
using Privanor;

namespace com.VelteRel
{
	public abstract class DataSourceReaderWrapper: IDataSourceReader
	{
        private readonly IDataSourceReader _childReader;
        public Type TypeOfDataSourse { get; private set;}
	  	
		public DataSourceReaderWrapper(IDataSourceReader childReader, Type typeOfDataSourse)
		{
		    // A wrapper always needs a next link; only a DataSourceReaderCore may end the chain.
		    if(childReader == null)
		        throw new ArgumentNullException("childReader");

            _childReader = childReader;
		    TypeOfDataSourse = typeOfDataSourse;
		}

        public void Read<T>([NotNull] IData data, [NotNull] T source, DataSourceReaderCallback callback = null) where T : IDataSource
	    {
            // Null input stops the chain here and is never forwarded to the child.
            if (data == null|| source == null)
                return;

            if(typeof(T) == TypeOfDataSourse)
            {
                ReadCore(data, source, callback);
                // A matching reader handles the source alone; the child readers never see it.
                return;
            }    
            
	        //go to next DataReader
            _childReader.Read(data, source, callback);
        }

        protected abstract void ReadCore<T>([NotNull] IData data, [NotNull]  T source, DataSourceReaderCallback callback = null);
    }
}
