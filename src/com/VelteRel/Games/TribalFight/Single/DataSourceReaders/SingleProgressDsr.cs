/*
 * Leaf reader for the init response. When data is SingleData and the source is DSSingleProgress,
 * it clears BattleId and replaces Progress with a new snapshot, so any battle id held before the
 * progress query is dropped.
 */
using Privanor;
using com.VelteRel.Games.TribalFight.Single.Data;
using com.VelteRel.Games.TribalFight.Single.Web.SingleProgress;

namespace com.VelteRel.Games.TribalFight.Single.DataSourceReaders
{
    public class SingleProgressDsr : DataSourceReaderCore
    {
        public SingleProgressDsr() : base(typeof(DSSingleProgress))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var singleData = data as SingleData;
            var singleProgress = source as DSSingleProgress;

            if (singleData != null && singleProgress != null)
            {
                singleData.BattleId = null;
                singleData.Progress = new SingleProgressData(singleProgress.Chapter, singleProgress.Ladder,
                    singleProgress.Place,
                    singleProgress.TryRemaining);
            }
        }
    }
}
