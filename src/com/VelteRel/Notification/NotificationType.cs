namespace com.VelteRel.Notification
{
    /// <summary>
    /// Kind of a server event; each name is the event's "type" on the wire.
    /// </summary>
    public enum NotificationType
    {
        debug,
        nextDuel,
        duelRequestExpired,
        duelStarted,
        duelResult,
        timeForDuel,
        friendBattleEvent,
        friendInvite,
        friendApproved,
        friendRejected,
        friendRemoved,
        friendBattleInvitation,
        friendBattleDecline,
        battleCallDecline,
        contactInBattle,
        contactOffline,
        contactOnline,
        contactReturned,
        arenaStarted,
        startArenaBattle,
        arenaClosed
    }
}
