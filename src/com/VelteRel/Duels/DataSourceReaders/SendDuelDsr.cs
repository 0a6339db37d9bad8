/*
 * Turns a send-duel result into a new pending Duel built from the duel id and friend name, and
 * hands it to the callback without adding it to any list.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web.SendDuel;
using System;

namespace com.VelteRel.Duels.DataSourceReaders
{
    public class SendDuelDsr: IDataSourceReader
    {
        public Type TypeOfDataSourse { get; private set; }

        public SendDuelDsr()
        {
            TypeOfDataSourse = typeof(SendDuelResult);
        }

		public void Read<T>(IData data, T source, DataSourceReaderCallback callback = null) where T : IDataSource
		{
			// T must be exactly SendDuelResult, not a subtype, and data must be non-null even
			// though it is never read.
			if (data != null && source != null && typeof(T) == TypeOfDataSourse)
			{
				var sl = source as SendDuelResult;
				if (sl != null)
				{
					var duel = new Duel(sl.DuelId, sl.FriendName, null, null, null);
					duel.State = DuelState.pending;
					if (callback != null)
						callback(duel);
				}
			}
		}
    }
}
