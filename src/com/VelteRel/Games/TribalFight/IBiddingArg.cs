/*
 * Read-only bidding state: the bet amount plus readiness and invitation flags.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IBiddingArg
    {
        int Bet { get; }
        bool IsBidding { get; }
        bool IsMeReady { get; }
        bool IsOppReady { get; }
        bool IsInvited { get; }
    }
}
