/*
 * Adds a player's id to the shared ready list when a ready event arrives; an event of another
 * type, a missing list or a repeated report leaves the list as it was.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;

/// <summary>
/// Server side: notes each player who reports ready to fight, once.
/// </summary>
public class PlayerIsReadyHandler : GameEventHandlerWrapper
{
    public PlayerIsReadyHandler(IGameEventHandler childHandler) : base(childHandler)
    {
    }

    protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
    {
        var e = gameEvent as PlayerIsReadyEvent;
        var ready = (ReadyPlayersData)gameData.GetData<ReadyPlayersData>();

        // The Contains check keeps each id at most once, even when a player reports ready twice.
        if (e != null && ready != null && !ready.PlayerIds.Contains(e.PlayerId))
            ready.PlayerIds.Add(e.PlayerId);
    }
}
