namespace com.VelteRel.Arena
{
    /// <summary>
    /// Outermost link; replaces the arena list with the one the server sent.
    /// </summary>
    public class ArenaListDsr : DataSourceReaderWrapper
    {
        public ArenaListDsr(IDataSourceReader childReader)
            : base(childReader, typeof(ArenaInfoList))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var arenaData = data as ArenaData;
            var result = source as ArenaInfoList;
            if (arenaData != null && result != null)
            {
                arenaData.lists = result.lists;
            }
        }
    }
}
