/*
 * Whether a duel opponent is online, offline or already fighting.
 */
namespace com.VelteRel.Duels.Data
{
    public enum DuelAvailabilityStatus
    {
        Online,
        Offline,
        InBattle
    }
}
