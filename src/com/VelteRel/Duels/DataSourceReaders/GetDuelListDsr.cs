/*
 * Brings the open-duels list and the duel-request slot in line with the server's duel list: it
 * drops local duels missing from the response, adds new ones and copies each state across.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web.GetDuelList;
using com.VelteRel.Debug;

namespace com.VelteRel.Duels.DataSourceReaders
{
	public class GetDuelListDsr : DataSourceReaderWrapper
	{
		public GetDuelListDsr(IDataSourceReader childReader)
			: base(childReader, typeof(GetDuelListResult))
		{ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var list = data as DuelList;
			var sl = source as GetDuelListResult;

			// Reads sl only when the source and the data have the expected types.
			if (list != null && sl != null) {
				Debug.DebugManager.Log ("sl.HasDuelRequest.Length="+ (sl.HasDuelRequest != null ? sl.HasDuelRequest.Length : 0));
				// The slot is always replaced, with the first entry when there is one or otherwise
				// with an all-null placeholder; any later entries are ignored.
				if(sl.HasDuelRequest != null && sl.HasDuelRequest.Length > 0) {
					list.AddHasDuelRequest(new Duel(sl.HasDuelRequest[0].Id, sl.HasDuelRequest[0].Nickname, sl.HasDuelRequest[0].BetId, sl.HasDuelRequest[0].ScheduledAt, sl.HasDuelRequest[0].ValidTill));
				}else {
					list.AddHasDuelRequest(new Duel(null, null, null, null, null));
				}
			}

			Debug.DebugManager.Log("sl = "+ sl + " list = "+ list + " sl.Duels = "+(sl != null ? sl.Duels : null));
			if (list != null && sl != null)
			{
				if (sl.Duels != null) 
				{
					Debug.DebugManager.Log ("sl.Duel.Length = " + sl.Duels.Length);
					for (var i = 0; i < list.Count; i++)
					{
						var duel = list[i];
						var exit = false;
						for (var j = 0; j < sl.Duels.Length; j++)
						{
							if (sl.Duels[j].Id == duel.Id) {
								exit = true;
								break;
							}
						}
						if (!exit) {
							list.Remove(duel.Id);
							// Remove shifts the later duels down one place, so i steps back to
							// read the same index again. For example, local A, B, C against
							// response B, D removes A at index 0, keeps B there and then removes
							// C.
							i--;
						}
					}
					for (var k = 0; k < sl.Duels.Length; k++)
					{
						Duel duel;
						if (!list.Has(sl.Duels[k].Id)) {
							duel = new Duel(sl.Duels[k].Id, sl.Duels[k].Nickname, sl.Duels[k].BetId, sl.Duels[k].ScheduledAt, sl.Duels[k].ValidTill);
							list.Add(duel);
						}
						else
							duel = list.GetDuel(sl.Duels[k].Id);
						// The duel is added before its State is set, so the subscribed handler
						// sees this assignment and CountRequest stays in step.
						duel.State = sl.Duels[k].State;
					}
				}
			}
		}
	}
}
