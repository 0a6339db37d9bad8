/*
 * Handles a cancel-duel result by removing that duel from the open-duels list and passing the
 * removed duel to the callback.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web.CancelDuel;

namespace com.VelteRel.Duels.DataSourceReaders
{
    public class CancelDuelDsr: DataSourceReaderWrapper
    {
		public CancelDuelDsr(IDataSourceReader childReader)
				: base(childReader, typeof(CancelDuelResult))
		{ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
            var sl = source as CancelDuelResult;
            var list = data as DuelList;
            // Nothing is removed unless a callback is given, and an unknown Id hands the callback
            // null.
            if (list != null && sl != null && callback != null)
            {
                 callback(list.Remove(sl.DuelId));
            }
		}
    }
}
