/*
 * Reader link registered for ArenaResult; it stores the arena id from that reply in the arena
 * data.
 */
namespace com.VelteRel.Arena
{
    /// <summary>
    /// Keeps the id of the arena the player created.
    /// </summary>
    public class SimpleArenaDSR : DataSourceReaderWrapper
    {
        public SimpleArenaDSR(IDataSourceReader childReader)
            : base(childReader, typeof(ArenaResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var arenaData = data as ArenaData;
            var result = source as ArenaResult;
            // With any other source or data type the stored id stays as it was, so an earlier
            // arena id is kept.
            if (arenaData != null && result != null)
            {
                arenaData.myArenaId = result.arenaId;
            }
        }
    }
}
