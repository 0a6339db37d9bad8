/*
 * Connects through the battle connection manager and finishes once NetClient reports the
 * connection; the connected handler then swaps in a one-time disconnect listener that only logs.
 */
using UnityEngine;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
	public class ConnectToServerStep : GameStep
	{
		public ConnectToServerStep(Data.IGameData gameData) : base(gameData)
		{
		}

		public override void Start(SendEvent sendEvent)
		{
			// Subscribed before Connect so a connection reported during the call is not missed.
			Net.NetClient.Connected += OnConnectedHandler;

            VelteRel.BattleServer.BCManager.Connect();
		}

		private void OnConnectedHandler()
		{
			Net.NetClient.Connected -= OnConnectedHandler;

			Net.NetClient.Disconnected += OnDisconnectedHandler;

			OnFinished();
		}

		private void OnDisconnectedHandler()
		{
			Net.NetClient.Disconnected -= OnDisconnectedHandler;

			UnityEngine.Debug.Log("Client Disconnected");
		}

		public override void Update(float value = 0)
		{
		}

		public override string StepId { get { return "ConnectToServerStep"; } }
	}
}
