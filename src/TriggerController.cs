/*
 * Fighter wrapper holding a single used flag: Use sets it and Reset clears it, and repeated calls
 * change nothing further.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class TriggerController : FighterWrapper
{
    public TriggerController(IFighter childHandler) : base(childHandler)
    {
    }

    public bool IsUsed { get; private set; }

    public void Use()
    {
        IsUsed = true;
    }

    public void Reset()
    {
        IsUsed = false;
    }
}
