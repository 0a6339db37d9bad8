/*
 * Reads the players as fighters and walks them, skipping the left-side ones, without changing any
 * state, then reports completion in the same call.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class PreparationLifeBarStep : GameStep
{
	public PreparationLifeBarStep(IGameData gameData) : base(gameData)
	{
	}

	public override void Start(SendEvent sendEvent)
	{
		// The array must be non-null here; a null result throws at Length.
		IFighter[] fighters =((Players)GameData.GetData<Players>()).ToArray<IFighter>();

		for (var i = 0; i < fighters.Length; i++)
		{
			if (fighters[i].GetComponent<FighterDirection>().FirstDirection == DirectionType.Left)
			{
                continue;
			}
		}

		OnFinished();
	}

	public override void Update(float value = 0)
	{
	}

	public override string StepId { get { return "PreparationLifeBarStep"; } }
}
