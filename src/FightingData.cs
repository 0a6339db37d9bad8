/*
 * Game data wrapper that adds the local fighter's facing direction.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight;

public class FightingData : GameDataWrapper
{
    public DirectionType MyDirection;

    public FightingData(IGameData gameData):base(gameData)
    {
    }
}
