/*
 * Blocking toggle: On and Off set IsActivated and arm a single Do. Do then performs defence or
 * defence_off and raises OnDone. Other handlers read IsActivated to turn a hit on this fighter
 * into a defenced reaction.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;

public class Defence : FighterAction
{
    public event Action<Defence> OnDone
    {
        add { _onDone += value; }
        remove { _onDone -= value; }
    }
    private Action<Defence> _onDone;

    // --
    public Defence(IFighter childHandler)
        :base(childHandler)
    { }

    public bool IsActivated { get; private set;}

    // --
    public override void Do()
    {
        // Each On or Off arms exactly one Do; later calls do nothing until the next On or Off.
        if (_allow==false) { return; }
        _allow = false;

        ActionType actionType = (IsActivated) ? ActionType.defence : ActionType.defence_off;
        DoAction(new ActionData(actionType, 
                                new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(actionType, null))));

        if (_onDone!=null) 
        { 
            _onDone(this); 
        }
    }

    public void On()
    {
        IsActivated = true;
        _allow = true;
    }

    public void Off()
    {
        IsActivated = false;
        _allow = true;
    }

    /// <summary>
    /// Turns defence off and notifies listeners without performing an action and without arming Do.
    /// </summary>
    public void Deactivet()
    {
        IsActivated = false;
        if (_onDone!=null) 
        { 
            _onDone(this); 
        }
    }

    // --
    private bool _allow;
}
