namespace com.VelteRel
{
    /// <summary>
    /// A result that comes from the web and is read into IData.
    /// </summary>
    public interface IDataSource
    {
    }
}
