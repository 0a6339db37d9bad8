/*
 * A pass-through step: Start calls OnFinished at once and Update does nothing, so it adds no delay
 * to the sequence.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class PreparationTimeOutStep : GameStep
{
	public PreparationTimeOutStep(IGameData gameData) : base(gameData) 
	{
		
	}

	public override void Start(SendEvent sendEvent)
	{
		OnFinished();
	}

	public override void Update(float value = 0)
	{
	}

	public override string StepId { get { return "PreparationTimeOutStep"; } }
}
