/*
 * Whether a friend is online, offline or in a battle.
 */
namespace com.VelteRel
{
    public enum FriendAvailabilityStatus
    {
        Online,
        Offline,
        InBattle
    }
}
