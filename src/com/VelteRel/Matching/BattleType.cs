namespace com.VelteRel.Matching
{
    /// <summary>
    /// How the finished battle was arranged; the name is sent as "battle_type".
    /// </summary>
    public enum BattleType
    {
        matching,
        friend,
        duel,
        arena
    }
}
