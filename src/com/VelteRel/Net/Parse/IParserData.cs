namespace com.VelteRel.Net.Parse
{
    /// <summary>
    /// What the parser carries over the battle connection.
    /// </summary>
    public interface IParserData
    {
    }
}
