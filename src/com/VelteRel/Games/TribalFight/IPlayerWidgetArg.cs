/*
 * Player entry parameter: ID, nickname, character type and an IsMe flag.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IPlayerWidgetArg : IParameter
    {
        string ID { get; }
        string Nickname { get; }
        CharacterType CharacterType { get; }
        bool IsMe { get; }
    }
}
