/*
 * Fireball ability gated by a charge from 0 to 1. The fireball becomes available only at full
 * charge, and Do spends the whole charge to perform the FireBall action.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;

public class Fireball : FighterAction
{
    public Fireball(IFighter childHandler, bool batteryIsFull = false)
        :base(childHandler)
    {
        IsActivated = false;
        // Passing true goes through the setter, which changes 0 to 1 and so also activates.
        Battery     = (batteryIsFull) ? 1.0f : 0.0f;
    }

    public bool IsActivated { get; private set;}

    public float Battery
    {
        get { return _battery; }
        internal set 
        {
            if (_battery!=value)
            {        
                // Clamps to the range 0 to 1: 1.3 stores 1.0 and activates, while -0.2 stores 0.
                _battery     = (value > 1.0f) ? 1.0f : (value < 0f) ? 0f : value;   
                IsActivated  = (_battery >= 1.0f);
            }
        }
    }
       

    // --
    public override void Do()
    {
        if (IsActivated)
        {
            // Both are reset before the action, so the fireball cannot be repeated until it is
            // recharged.
            IsActivated = false;
            Battery     = 0.0f;
            DoAction(new ActionData(ActionType.FireBall, 
                                    new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(ActionType.FireBall, null))));
        }
    }

    // --
    private float _battery;
}
