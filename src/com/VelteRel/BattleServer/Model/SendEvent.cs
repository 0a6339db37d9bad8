using com.VelteRel.BattleServer.Model.Events;

/// <summary>
/// Hands a game event to the controller that owns the lifecycle.
/// </summary>
public delegate void SendEvent(IGameEvent gameEvent);
