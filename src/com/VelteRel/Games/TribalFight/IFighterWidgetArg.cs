/*
 * Fighter display parameter: id, health against HealthMax, battery, checkpoint, nickname,
 * character type and win count.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IFighterWidgetArg : IParameter
    {
        string Id { get; }
        float HealthMax { get; }
        float Health { get; }
        float Battery { get; }
        float CheckPoint { get; }
        string Nickname { get; }
        CharacterType CharacterType { get; }
        int Wins { get; }
    }
}
