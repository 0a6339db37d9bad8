/*
 * Connects the client to a fixed local endpoint and finishes the step once the connection is
 * reported; the connected handler then swaps in a disconnect listener that logs once and removes
 * itself.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Net;
using UnityEngine;

public class ConnectToLocalServerStep : GameStep
{
	public ConnectToLocalServerStep(IGameData gameData) : base(gameData)
	{
	}

	public override void Start(SendEvent sendEvent)
	{
		// Subscribed before Connect so a connection reported during the call is still seen.
		NetClient.Connected += OnConnectedHandler;

		NetClient.Connect("127.0.0.1", 27000);
	}

	private void OnConnectedHandler()
	{
		NetClient.Connected -= OnConnectedHandler;

		NetClient.Disconnected += OnDisconnectedHandler;

		OnFinished();
	}

	private void OnDisconnectedHandler()
	{
		NetClient.Disconnected -= OnDisconnectedHandler;

		Debug.Log("Client Disconnected");
	}

	public override void Update(float value = 0)
	{
	}

	public override string StepId { get { return "ConnectToServerStep"; } }
}
