/*
 * Wraps a fighter in a small state machine that tracks what the fighter is doing. Each incoming
 * ActionType goes to the current ActionState, whose GetState picks the next state, and ChangeState
 * installs that state. Any state other than IdleState starts a one-second timer, keyed by the
 * fighter ID, that resets the automat to its shared idle instance. Every state change stops the
 * pending timer first. Hit-type actions lead to damage states and impact-type actions lead to hit
 * or combo states; both check a ComboAbility component of the opponent or of the fighter itself.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Utils;

public class ActionAutomat : FighterWrapper
{
    /// <summary>
    /// The same IdleState object is used by the constructor and by Reset, and IdleState.GetState
    /// returns it for the actions it ignores, so staying idle starts no timer.
    /// </summary>
    private ActionState _idleState;
    
    public ActionAutomat(IFighter child) : base(child)
    {
        _idleState = new IdleState();

        // Sets State before any SetAction call; SetAction would otherwise call into a null State.
        ChangeState(_idleState);

        OnFreed += OnFreedHandler;
    }

    public void SetAction(ActionType actionType)
    {
        State.SetAction(this, actionType);
    }

    /// <summary>
    /// The timer name joins the fighter ID with a fixed suffix, so each fighter has its own pending
    /// reset, and stopping it here cancels the reset left by the previous state. A null state only
    /// cancels that reset and keeps the current State. For example, two hits half a second apart
    /// restart the timer, and idle follows one second after the second hit.
    /// </summary>
    public void ChangeState(ActionState state)
    {
        TimerManager.Stop(ID + "_actionState");

        if (state == null)
        {
            return;
        }

        State = state;

        // The check compares exact types, so only IdleState skips the timer, and MoveState and
        // every other state fall back to idle after one second without new input.
        if (State.GetType() != typeof(IdleState))
        {
            TimerManager.Run(ID + "_actionState", 1.0f, Reset);
        }
    }

    /// <summary>
    /// Serves as the timer callback and as a public way to force the idle state.
    /// </summary>
    public void Reset()
    {
        ChangeState(_idleState);
    }

    public ActionState State { get; private set; }

    private void OnFreedHandler(IFighter fighter)
    {

    }

    public override string ToString()
    {
        // The state part prints the state's type name, because the states do not override
        // ToString.
        return Data.CharacterType + ":" + ID + ", State:" + State;
    }
}

/// <summary>
/// Each state decides its successor for each action; most transitions create a fresh state object.
/// </summary>
public abstract class ActionState
{
    /// <summary>
    /// Assigned on every SetAction call, so GetState can read Automat.ID and Automat.Root, but the
    /// field is null before the first call.
    /// </summary>
    protected ActionAutomat Automat;
    
    public void SetAction(ActionAutomat automat, ActionType actionType)
    {
        Automat = automat;
        ActionState state = GetState(actionType);
        Automat.ChangeState(state);

    }

    private void GotoIdle()
    {
        if (Automat != null)
        {
            Automat.ChangeState(new IdleState());
        }
    }

    protected abstract ActionState GetState(ActionType actionType);

    public enum ActionStateType
    {
        Idle, Move, Hit, Combo, Defence, Damage
    }
}

/// <summary>
/// Its GetState applies the same transitions as DamageState.
/// </summary>
public class ComboDamageState : ActionState
{
    public ComboDamageState()
    {
        
    }

    protected override ActionState GetState(ActionType actionType)
    {
        if (ImpactsConfig.I.IsHit(actionType))
        {
            {
                // Reads the opponent's ComboAbility, not this fighter's.
                ComboAbility combo = Fighters.I.GetOpponentFor(Automat.ID).Root.GetComponent<ComboAbility>();

                if (combo != null && combo.ComboElement != null)
                {
                    // Takes the first lookup result for the current element's combo id. The
                    // element is mid-combo when its Index is neither 1 nor the combo's Count. For
                    // example, in a combo of 4 elements, indexes 2 and 3 give ComboDamageState,
                    // and 1 and 4 give DamageState.
                    ComboData c =
                        CombosConfig.I.GetByComboId(new string[] { combo.ComboElement.ComboId })[0];

                    if (c != null && c.Count != combo.ComboElement.Index && combo.ComboElement.Index != 1)
                    {
                        return new ComboDamageState();
                    }
                }
            }
            return new DamageState();
        }
        return new IdleState();
    }
}

/// <summary>
/// Its successor depends only on whether the fighter's own ComboAbility has a current element, not
/// on the element's position.
/// </summary>
public class ComboState : ActionState
{
    public ComboState()
    {
        
    }

    protected override ActionState GetState(ActionType actionType)
    {
        if (ImpactsConfig.I.IsImpact(actionType))
        {
            {
                ComboAbility combo = Automat.Root.GetComponent<ComboAbility>();

                if (combo != null && combo.ComboElement != null)
                {
                    return new ComboState();
                }
            }
            return new HitState();
        }
        return new IdleState();
    }
}

public class DamageState : ActionState
{
    public DamageState()
    {
        
    }

    protected override ActionState GetState(ActionType actionType)
    {
        if (ImpactsConfig.I.IsHit(actionType))
        {
            {
                ComboAbility combo = Fighters.I.GetOpponentFor(Automat.ID).Root.GetComponent<ComboAbility>();

                if (combo != null && combo.ComboElement != null)
                {
                    ComboData c =
                        CombosConfig.I.GetByComboId(new string[] { combo.ComboElement.ComboId })[0];

                    if (c != null && c.Count != combo.ComboElement.Index && combo.ComboElement.Index != 1)
                    {
                        return new ComboDamageState();
                    }
                }
            }
            return new DamageState();
        }
        return new IdleState();
    }
}

/// <summary>
/// Any action leaves defence and goes to a new IdleState.
/// </summary>
public class DefenceState : ActionState
{
    public DefenceState()
    {
        
    }

    protected override ActionState GetState(ActionType actionType)
    {
        return new IdleState();
    }
}

public class HitState : ActionState
{
    public HitState()
    {
        
    }

    /// <summary>
    /// Impact actions stay in a hit state and switch to ComboState only when the fighter's own
    /// element is mid-combo, by the same index rule; every other action returns to idle.
    /// </summary>
    protected override ActionState GetState(ActionType actionType)
    {
        if (ImpactsConfig.I.IsImpact(actionType))
        {
            {
                ComboAbility combo = Automat.Root.GetComponent<ComboAbility>();

                if (combo != null && combo.ComboElement != null)
                {
                    ComboData c =
                        CombosConfig.I.GetByComboId(new string[] {combo.ComboElement.ComboId})[0];

                    if (c != null && c.Count != combo.ComboElement.Index && combo.ComboElement.Index != 1)
                    {
                        return new ComboState();
                    }
                }
            }
            return new HitState();
        }
        return new IdleState();
    }
}

public class IdleState : ActionState
{
    public IdleState()
    {
        
    }

    /// <summary>
    /// Moves lead to MoveState. Hits are checked before impacts, so an action that counts as both
    /// is treated as damage.
    /// </summary>
    protected override ActionState GetState(ActionType actionType)
    {
        switch (actionType)
        {
            case ActionType.MoveForward:
                return new MoveState();
            case ActionType.MoveBackward:
                return new MoveState();
            default:
                if (ImpactsConfig.I.IsHit(actionType))
                {
                    {
                        ComboAbility combo = Fighters.I.GetOpponentFor(Automat.ID).Root.GetComponent<ComboAbility>();

                        if (combo != null && combo.ComboElement != null)
                        {
                            ComboData c =
                                CombosConfig.I.GetByComboId(new string[] { combo.ComboElement.ComboId })[0];

                            if (c != null && c.Count != combo.ComboElement.Index && combo.ComboElement.Index != 1)
                            {
                                return new ComboDamageState();
                            }
                        }
                    }

                    return new DamageState();
                }
                else if (ImpactsConfig.I.IsImpact(actionType))
                {
                    {
                        // Any current element of the fighter's own combo gives ComboState,
                        // whatever its index.
                        ComboAbility combo = Automat.Root.GetComponent<ComboAbility>();

                        if (combo != null && combo.ComboElement != null)
                        {
                            return new ComboState();
                        }
                    }
                    return new HitState();
                }
                break;
        }
        // Returning the same instance means ChangeState sees an IdleState and starts no timer.
        return this;
    }
}

public class MoveState : ActionState
{
    public MoveState()
    {
        
    }

    /// <summary>
    /// Like IdleState, except that an unhandled action gives a new IdleState. A repeated move
    /// creates a new MoveState, which restarts the one-second reset.
    /// </summary>
    protected override ActionState GetState(ActionType actionType)
    {
        switch (actionType)
        {
            case ActionType.MoveForward:
                return new MoveState();
            case ActionType.MoveBackward:
                return new MoveState();
            default:
                if (ImpactsConfig.I.IsHit(actionType))
                {
                    {
                        ComboAbility combo = Fighters.I.GetOpponentFor(Automat.ID).Root.GetComponent<ComboAbility>();

                        if (combo != null && combo.ComboElement != null)
                        {
                            ComboData c =
                                CombosConfig.I.GetByComboId(new string[] { combo.ComboElement.ComboId })[0];

                            if (c != null && c.Count != combo.ComboElement.Index && combo.ComboElement.Index != 1)
                            {
                                return new ComboDamageState();
                            }
                        }
                    }

                    return new DamageState();
                }
                else if (ImpactsConfig.I.IsImpact(actionType))
                {
                    {
                        ComboAbility combo = Automat.Root.GetComponent<ComboAbility>();

                        if (combo != null && combo.ComboElement != null)
                        {
                            return new ComboState();
                        }
                    }
                    return new HitState();
                }
                break;
        }
        return new IdleState();
    }
}
