/*
 * Reader link registered for BetList that copies the offered bets from that reply into the arena
 * data.
 */
namespace com.VelteRel.Arena
{
    /// <summary>
    /// Replaces the bets offered for creating an arena.
    /// </summary>
    public class ArenaParametrsDsr : DataSourceReaderWrapper
    {
        public ArenaParametrsDsr(IDataSourceReader childReader)
            : base(childReader, typeof(BetList))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var arenaData = data as ArenaData;
            var result = source as BetList;
            // A source that is not a BetList, or data that is not ArenaData, leaves the stored
            // bets unchanged.
            if (arenaData != null && result != null)
            {
                arenaData.bets = result.bets;
            }
        }
    }
}
