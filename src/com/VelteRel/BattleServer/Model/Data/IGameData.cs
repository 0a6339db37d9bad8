namespace com.VelteRel.BattleServer.Model.Data
{
    /// <summary>
    /// A link of the game data chain; GetData finds the link of type T.
    /// </summary>
    public interface IGameData
    {
        IGameData GetData<T>() where T : IGameData;
    }
}
