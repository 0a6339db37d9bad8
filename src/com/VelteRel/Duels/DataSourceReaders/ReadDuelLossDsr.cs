/*
 * Binds the duel-loss result type to the reader chain with an empty step of its own, so this
 * reader changes no duel data.
 */
using com.VelteRel.Duels.Web.ReadDuelLoss;

namespace com.VelteRel.Duels.DataSourceReaders
{
    public class ReadDuelLossDsr: DataSourceReaderWrapper
    {
		public ReadDuelLossDsr(IDataSourceReader childReader)
			: base(childReader, typeof(ReadDuelLossResult))
		{ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
		}
    }
}
