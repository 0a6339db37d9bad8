/*
 * Sequence step that marks tutorial "1" done if it is not already, then completes at once. It does
 * no per-frame work.
 */
using com.VelteRel.Games.TribalFight.Tutorials;

public class TutorialDoneForceFightersStep : SequencingStep
{
    public TutorialDoneForceFightersStep()
    {
    }

    public override string StepId
    {
        get
        {
            return "TutorialAiComeCloseFightersStep";
        }
    }

    public override void Start()
    {
        if (!TutorialsManager.I.GeTutorialById("1").IsDone)
        {
            TutorialsManager.I.GeTutorialById("1").Done();
        }

        Complete();
    }

    public override void CompleteTemplateMethod()
    {
    }

    public override void Update(float value = 0)
    {
    }
}
