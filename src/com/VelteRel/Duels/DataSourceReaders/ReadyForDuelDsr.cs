/*
 * Turns a ready-for-duel result into a callback value and leaves the data untouched.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web.ReadyForDuel;

namespace com.VelteRel.Duels.DataSourceReaders
{
    public class ReadyForDuelDsr: DataSourceReaderWrapper
    {
		public ReadyForDuelDsr(IDataSourceReader childReader)
			: base(childReader, typeof(ReadyForDuelResult))
		{ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var sl = source as ReadyForDuelResult;
			if (sl != null && sl.accept)
			{
                if (callback != null) {
                    // Acceptance yields a duel with Id "0" and every other field null, while a
                    // missing or non-accepting result yields null.
                    callback(new Duel("0", null, null, null, null));
                }
            }
            else {
                if (callback != null)
                    callback(null);
            }
		}
    }
}
