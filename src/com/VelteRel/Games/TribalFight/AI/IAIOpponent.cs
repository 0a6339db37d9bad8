namespace com.VelteRel.Games.TribalFight.AI
{
    /// <summary>
    /// Marks the settings a computer opponent is built from (a level or a probability).
    /// </summary>
    public interface IAIOpponent
    {
    }
}
