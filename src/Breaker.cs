using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Utils;

/// <summary>
/// Breaker strike: after Start it charges for the given seconds, Battery rising from 0 to 1, and
/// it can be used once full; using it starts the charge again.
/// </summary>
public class Breaker : FighterAction
{
    private readonly float _chargeTime;

    public Breaker(int chargeTime, IFighter childHandler)
        : base(childHandler)
    {
        _chargeTime = chargeTime;
    }

    public float Battery { get; private set; }

    public bool IsActivated
    {
        get { return Battery >= 1.0f; }
    }

    public void Start()
    {
        string timerName = "Breaker" + Data.CharacterType + ID;
        TimerManager.Stop(timerName);
        Battery = 0.0f;
        TimerManager.Run(timerName, _chargeTime, () => Battery = 1.0f, remaining => Battery = 1.0f - remaining / _chargeTime);
    }

    public override void Do()
    {
        if (IsActivated)
        {
            DoAction(new ActionData(ActionType.Break,
                                    new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(ActionType.Break, null))));
            Start();
        }
    }
}
