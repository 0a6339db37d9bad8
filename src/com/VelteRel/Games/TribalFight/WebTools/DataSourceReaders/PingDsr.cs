/*
 * Reader that copies the time from the ping results into WebToolsData.
 */
using com.VelteRel.Games.TribalFight.WebTools;
using com.VelteRel.Games.TribalFight.WebTools.Data;
using com.VelteRel.Games.TribalFight.WebTools.Ping;

namespace com.VelteRel.Games.TribalFight.WebTools.DataSourceReaders
{
	public class PingDsr : DataSourceReaderCore
	{
		public PingDsr()
			: base(typeof(PingResults))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			WebToolsData webToolsData = data as WebToolsData;
			// The cast through object lets the generic source be tested with as against a class
			// type.
			PingResults pingResults = (object)source as PingResults;
			// A data or source of the wrong type is silently ignored and leaves PingTime
			// unchanged; the callback is never used.
			if (webToolsData == null || pingResults == null)
				return;
			webToolsData.PingTime = pingResults.Time;
		}
	}
}
