namespace com.VelteRel.Duels.Data
{
    /// <summary>
    /// The names are the duel "state" strings on the wire; all selects every state. A duel built
    /// without a state, as the accepted ones are, is approved.
    /// </summary>
    public enum DuelState
    {
        approved,
        pending,
        waiting,
        all
    }
}
