/*
 * Has no work of its own: Start reports completion immediately, so the step sequence passes
 * straight through it.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class InitGameForClientStep : GameStep
{
    public InitGameForClientStep(IGameData gameData): base(gameData)
    {
    }
    
    public override void Start(SendEvent sendEvent)
    {
        OnFinished();
    }
    
    public override void Update(float value = 0)
    {
    }

    public override string StepId { get { return "InitGameForClientStep"; } }
}
