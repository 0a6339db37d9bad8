/*
 * Main screen parameter: nickname plus Real and Coins amounts.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IMainScreenArg : IParameter
    {
        string Nickname { get; }
        int Real { get; }
        int Coins { get; }
    }
}
