/*
 * Does no work of its own: Start immediately reports completion through the base OnFinished,
 * Update is empty, and the step reports the id "CreateFightersStep".
 */
using Analytics;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Extrapolator;

public class InitTutorialStep : GameStep
{
    public InitTutorialStep(IGameData gameData)
        : base(gameData)
    {
    }

    public override void Start(SendEvent sendEvent)
    {
        base.OnFinished();
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "CreateFightersStep"; }
    }
}
