/*
 * Tells the server the local profile is ready by sending a PlayerIsReadyEvent with its id through
 * the supplied sender, then finishes at once without waiting for any reply.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using static Game;
using UnityEngine;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
	public class ReportToServerThanIsReadyToFightStep : GameStep
	{
		public ReportToServerThanIsReadyToFightStep(IGameData gameData) : base(gameData)
		{
		}

		public override void Start(SendEvent sendEvent)
		{
            UnityEngine.Debug.Log("ReportToServerThanIsReadyToFightStep ID = " + Game.Profile.Data.Id);

            sendEvent(new PlayerIsReadyEvent(Game.Profile.Data.Id));

			OnFinished();
		}

		public override void Update(float value = 0)
		{
		}

		public override string StepId { get { return "ReportToServerThanIsReadyToFightStep"; } }
	}
}
