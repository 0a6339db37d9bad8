namespace com.VelteRel.Arena
{
    /// <summary>
    /// End of the arena reader chain, registered for the single bet aBet. No arena reply carries
    /// one, so nothing reaches it and it changes nothing.
    /// </summary>
    public class ArenaDsr : DataSourceReaderCore
    {
        public ArenaDsr()
            : base(typeof(aBet))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
        }
    }
}
