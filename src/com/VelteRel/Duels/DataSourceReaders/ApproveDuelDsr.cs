/*
 * Handles an approve-duel result by marking the matching open duel approved.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web.ApproveDuel;

namespace com.VelteRel.Duels.DataSourceReaders
{
    public class ApproveDuelDsr: DataSourceReaderWrapper
    {
		public ApproveDuelDsr(IDataSourceReader childReader)
			: base(childReader, typeof(ApproveDuelResult))
		{ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
            var list = data as DuelList;
            var sl = source as ApproveDuelResult;
            if (list != null && sl != null)
			{
                var duel = list.GetDuel(sl.DuelId);
                if (duel != null)
                    duel.State = DuelState.approved;
            }
		}
    }
}
