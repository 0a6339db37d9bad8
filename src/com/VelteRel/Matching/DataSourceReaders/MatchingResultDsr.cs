using System;
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.DataSourceReaders
{
    /// <summary>
    /// Outermost link; takes the code, status and connection of enter, check, leave and decline
    /// replies. A status it does not know reads as none.
    /// </summary>
    public class MatchingResultDsr : DataSourceReaderWrapper
    {
        public MatchingResultDsr(IDataSourceReader childReader)
            : base(childReader, typeof(MatchingResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var matchingData = data as MatchingData;
            var result = source as MatchingResult;
            if (matchingData != null && result != null)
            {
                MatchingStatus status;
                matchingData.Status = Enum.TryParse(result.Status, out status) ? status : MatchingStatus.none;
                matchingData.Code = result.Code;
                // The battle id comes beside connData, not inside it.
                if (result.ConnectionData != null)
                    result.ConnectionData.BattleId = result.BattleId;
                matchingData.ConnectionInfo = result.ConnectionData;
            }
        }
    }
}
