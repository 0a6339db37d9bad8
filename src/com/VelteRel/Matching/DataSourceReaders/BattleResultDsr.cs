using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web.GetBattleResult;

namespace com.VelteRel.Matching.DataSourceReaders
{
    /// <summary>
    /// End of the matching reader chain; keeps the status of the battle result query and the
    /// result itself.
    /// </summary>
    public class BattleResultDsr : DataSourceReaderCore
    {
        public BattleResultDsr()
            : base(typeof(GetBattleResultResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var matchingData = data as MatchingData;
            var result = source as GetBattleResultResult;
            if (matchingData != null && result != null)
            {
                matchingData.StatusSearchBattleResult = result.Status;
                matchingData.BattleResult = result.BattleResult;
            }
        }
    }
}
