/*
 * Base for chained action handlers: the subclass's Handler runs first, and only when it returns
 * false are the same fighter and action passed on to the wrapped child.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Actions;

public abstract class ActionHandlerWrapper: IActionHandler
{
    public ActionHandlerWrapper(IActionHandler child)
    {
        _child = child;
    }
		
    public void Handle(IFighter fighter, ActionData actionData)
    {
        if (Handler(fighter, actionData)==false) { _child.Handle(fighter, actionData); }
    }

    // --
    private IActionHandler _child;

    /// <summary>
    /// Return true to consume the action and stop the chain here; return false to let the child
    /// handle it.
    /// </summary>
    protected abstract bool Handler(IFighter fighter, ActionData actionData);
}
