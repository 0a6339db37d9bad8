namespace com.VelteRel
{
    /// <summary>
    /// The kind of fight GameController.Awake starts. Names the menus set for the same pipeline share its value.
    /// </summary>
    public enum GameMode
    {
        Tutorial,
        Training,
        Test,
        Single,
        Multyplayer,
        Asynchronpvp,
        Local,
        Tournaments,
        NpcAuto,
        ONLINE,
        WAR,
        MOMENT,
        Ladder = Single,
        PvP = Asynchronpvp,
        PvPAsynch = Asynchronpvp,
        PvPRevenge = Asynchronpvp,
        AsyncPvp = Asynchronpvp,
        AsyncPvP = Asynchronpvp,
        AsyncPVP = Asynchronpvp,
        Asynch = Asynchronpvp,
        Game = Multyplayer,
        CreateNewMatching = Multyplayer,
        QuickMatch = Multyplayer,
        LocalPvP = Local
    }
}
