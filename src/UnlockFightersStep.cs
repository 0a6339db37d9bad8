/// <summary>
/// Sequence step that, on start, calls Unlock on the Locker component of each fighter in Fighters.I
/// that has one. It has no completion hook or per-frame work.
/// </summary>
public class UnlockFightersStep : SequencingStep
{
    public UnlockFightersStep()
    {
    }

    public override string StepId
    {
        get 
        {
            return "UnlockFightersStep";
        }
    }

    public override void Start()
    {
        foreach (com.VelteRel.Games.TribalFight.Data.Fighter.IFighter f in Fighters.I)
        {
            if (f.Root.HasComponent<Locker>())
            {
                f.Root.GetComponent<Locker>().Unlock();
            }
        }
    }

    public override void CompleteTemplateMethod()
    {
    }

    public override void Update(float value = 0)
    {
    }
}
