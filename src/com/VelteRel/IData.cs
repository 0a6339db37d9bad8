namespace com.VelteRel
{
    /// <summary>
    /// Data that a DAO fills from the web through its reader chain.
    /// </summary>
    public interface IData
    {
    }
}
