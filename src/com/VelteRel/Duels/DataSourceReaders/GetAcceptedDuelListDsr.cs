/*
 * Replaces the accepted-duel list with the duels in the server response. Data must be a DuelList
 * and the source a GetAcceptedDuelListResult; otherwise nothing happens.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web.GetAcceptedDuelList;

namespace com.VelteRel.Duels.DataSourceReaders
{
    public class GetAcceptedDuelListDsr: DataSourceReaderWrapper
    {
        public GetAcceptedDuelListDsr(IDataSourceReader childReader)
                : base(childReader, typeof(GetAcceptedDuelListResult)){
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var list = data as DuelList;
            // Data that is not a DuelList gives no duels, so the null check below covers it.
            var duels = list != null ? list.GetAcceptedDuels(DuelState.all) : null;
            var sl = source as GetAcceptedDuelListResult;
            if (duels != null && sl != null)
            {
                if (sl.Duels != null)
                {
                    Debug.DebugManager.Log ("sl.AcceptedDuel.Length = " + sl.Duels.Length);
                    // The list is cleared and rebuilt from the response, so accepted duels missing
                    // from it disappear, while a null duels array leaves the list untouched.
                    list.RemoveAllAccepted();
                    for (var k = 0; k < sl.Duels.Length; k++)
                    {
                        var duel = new Duel(sl.Duels[k].Id, sl.Duels[k].Nickname, sl.Duels[k].BetId, sl.Duels[k].ScheduledAt, sl.Duels[k].ValidTill);
                        list.AddAccepted(duel);
                    }
                }
            }
        }
    }
}
