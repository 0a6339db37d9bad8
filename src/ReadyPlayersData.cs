using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;

/// <summary>
/// Game data wrapper that holds the ids of the players who have reported ready to fight.
/// </summary>
public class ReadyPlayersData : GameDataWrapper
{
    public readonly List<string> PlayerIds = new List<string>();

    public ReadyPlayersData(IGameData gameData) : base(gameData)
    {
    }
}
