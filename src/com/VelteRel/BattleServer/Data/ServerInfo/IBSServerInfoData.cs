namespace com.VelteRel.BattleServer.Data.ServerInfo
{
    /// <summary>
    /// A link of the server info chain; GetInfo finds the link of type T.
    /// </summary>
    public interface IBSServerInfoData
    {
        IBSServerInfoData GetInfo<T>() where T : IBSServerInfoData;
    }
}
