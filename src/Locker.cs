/*
 * Fighter wrapper with a lock flag that starts locked. Lock and Unlock set the flag and then
 * notify listeners with this locker, on every call even when the flag already had that value.
 * AiInputKey listens to unlocks to issue input.
 */
using com.VelteRel.Games.TribalFight;
using System;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class Locker : FighterWrapper
{
    private Action<Locker> _onLocked;
    private Action<Locker> _onUnlocked;

    public Locker(IFighter childHandler)
        : base(childHandler)
    {
        IsLocked = true;
    }

    public event Action<Locker> OnLocked { add { _onLocked += value; } remove { _onLocked -= value; } }
    public event Action<Locker> OnUnlocked { add { _onUnlocked += value; } remove { _onUnlocked -= value; } }

    public bool IsLocked { get; private set; }

    public void Lock()
    {
        IsLocked = true;
        if (_onLocked != null)
            _onLocked(this);
    }

    public void Unlock()
    {
        IsLocked = false;
        if (_onUnlocked != null)
            _onUnlocked(this);
    }
}
