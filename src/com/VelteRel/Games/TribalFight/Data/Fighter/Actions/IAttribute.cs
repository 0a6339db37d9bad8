namespace com.VelteRel.Games.TribalFight.Data.Fighter.Actions
{
    /// <summary>
    /// Marks an extra value carried by an ActionData.
    /// </summary>
    public interface IAttribute
    {
    }
}
