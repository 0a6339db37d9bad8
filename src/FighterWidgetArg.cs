/*
 * Adapts a fighter to IFighterWidgetArg for FighterWidget. The constructor looks up the fighter's
 * FighterCheckPoint and Fireball components and the Statistics on its Root once. Every property
 * then reads the current value from those sources, so a widget polling it each frame sees live
 * health, checkpoint, energy and wins.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class FighterWidgetArg : IFighterWidgetArg
{
    private readonly com.VelteRel.Games.TribalFight.Data.Fighter.IFighter _fighter;
    private readonly FighterCheckPoint _fighterCheckPoint;
    private readonly Fireball _fighterSpell;
    private readonly Statistics _statistics;

    public FighterWidgetArg(com.VelteRel.Games.TribalFight.Data.Fighter.IFighter fighter)
    {
        _fighter = fighter;
        // Null components are not checked here; CheckPoint and Battery need FighterCheckPoint and
        // Fireball to be present.
        _fighterCheckPoint = _fighter.GetComponent<FighterCheckPoint>();
        _fighterSpell = _fighter.GetComponent<Fireball>();
        _statistics = _fighter.Root.GetComponent<Statistics>();
    }

    public string Id
    {
        get { return _fighter.ID; }
    }

    public float HealthMax
    {
        get { return _fighter.Data.HealthMax; }
    }

    public float Health
    {
        get { return _fighter.Data.Health; }
    }

    public float CheckPoint
    {
        get { return _fighterCheckPoint.CheckPoint; }
    }

    public string Nickname
    {
        get { return _fighter.Data.Nickname; }
    }

    public CharacterType CharacterType
    {
        get { return _fighter.Data.CharacterType; }
    }

    public int Wins
    {
        // A fighter whose root has no Statistics reports zero wins instead of failing.
        get { return _statistics!=null?_statistics.Wins:0; }
    }

    public float Battery
    {
        // The Fireball's Battery is exposed as the energy value FighterWidget shows.
        get { return _fighterSpell.Battery; }
    }
}
