/*
 * Sequence step that, while tutorial "1" is not done, sends the enemy fighter to its opponent. It
 * completes when that movement calls back, or at once if the tutorial is done.
 */
using com.VelteRel.Games.TribalFight.Tutorials;

public class TutorialAiComeCloseFightersStep : SequencingStep
{
    public TutorialAiComeCloseFightersStep()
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
            GameController.I.GetEnemyFighter.MoveToOpponent(new System.Action(Complete));
        }
        else
        {
            this.Complete();
        }
    }

    public override void CompleteTemplateMethod()
    {
    }

    public override void Update(float value = 0)
    {
    }
}
