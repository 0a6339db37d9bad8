/*
 * Chain of damage handlers. Handle tries this link's Handler and forwards the same fighter and
 * action to the child only when it returns false. The parameterless constructor makes a terminal
 * link.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public abstract class DamageHandler
{
    private DamageHandler _child;

    public DamageHandler()
    {
        _child = null;
    }
    
    public DamageHandler(DamageHandler child)
    {
        _child = child;
    }

    protected abstract bool Handler(IFighter fighter, ActionType action);

    public void Handle(IFighter fighter , ActionType action)
    {
        if (!Handler(fighter, action) && _child != null)
        {
            _child.Handle(fighter, action);
        }
    }
}
