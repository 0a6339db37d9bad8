/*
 * Request badge parameter with a count and an IsActive flag.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IFriendRequestCountWidgetArg : IParameter
    {
        int Count { get; }
        bool IsActive { get; }
    }
}
