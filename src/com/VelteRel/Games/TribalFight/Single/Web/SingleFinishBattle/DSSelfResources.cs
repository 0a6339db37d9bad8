namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    /// <summary>
    /// The "resources" block of an award or a loss. Nothing in it is read.
    /// </summary>
    class DSSelfResources
    {
    }
}
