/*
 * Data source reader registered for CheckVersionResult. ReadCore casts the target to SessionsData
 * and the source to CheckVersionResult with "as", so either one is null when the types don't
 * match.
 */
using Privanor;

using com.VelteRel.Serializer;
using com.VelteRel.Sessions.Web.CheckVersion;
using com.VelteRel.Sessions.Data;

namespace com.VelteRel.Sessions.DataSourceReaders
{
	public class CheckVersionDsr : DataSourceReaderCore
	{
		public CheckVersionDsr () : base (typeof(CheckVersionResult))
		{}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var sessionsData = data as SessionsData;
			var checkVersionResult = source as CheckVersionResult;

			if (sessionsData != null)
			{
				
			}      
		}
	}
}
