/*
 * Waits, polling once per Update, until the shared Players data counts exactly two players; the
 * count is raised elsewhere.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
	public class WaitingForServerCreatePlayersStep : GameStep
	{
		private const int NUMBER_OF_ZOMBIS = 2;

		private Players _players;

		public WaitingForServerCreatePlayersStep(IGameData gameData) : base(gameData)
		{
		}

		public override void Start(SendEvent sendEvent)
		{
			_players = (Players)GameData.GetData<Players>();
		}

		public override void Update(float value = 0)
		{
			// Before Start nothing is cached, so Update does nothing until Start runs.
			if (_players != null && _players.NumberOfPlayers == 2)
			{
				OnFinished();
			}
		}

		public override string StepId
		{
			get { return "WaitingForServerCreatePlayersStep"; }
		}
	}
}
