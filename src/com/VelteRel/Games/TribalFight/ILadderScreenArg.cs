/*
 * Ladder screen parameter: character, count and chapter index.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface ILadderScreenArg : IParameter
    {
        CharacterType Character { get; }
        int Count { get; }
        int IndexOfChapter { get; }
    }
}
