/*
 * Waits for the server to start the battle: Start caches the referee data and each Update finishes
 * the step once BattleIsStarted is set.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Data;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
	public class WaitingForServerStartBattle : GameStep
	{
		private RefereeData _refereeData;

		public WaitingForServerStartBattle(IGameData gameData) : base(gameData)
		{
		}

		public override void Start(SendEvent sendEvent)
		{
			_refereeData = (RefereeData)GameData.GetData<RefereeData>();
		}

		public override void Update(float value = 0)
		{
			// Until Start runs the cached data is null, so Update does nothing.
			if (_refereeData != null && _refereeData.BattleIsStarted)
			{
				OnFinished();
			}
		}

		public override string StepId { get { return "WaitingForServerStartBattle"; } }
	}
}
