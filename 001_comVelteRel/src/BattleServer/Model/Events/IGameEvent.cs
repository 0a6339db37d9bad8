namespace com.VelteRel.BattleServer.Model.Events
{
    public interface IGameEvent
    {
    }
}
