/*
 * Shared holder for the player's key facade and the opponent's AI input; both stay null until Init
 * sets them, which InitKeyCoreStep does.
 */
using com.VelteRel.BattleServer.Model.Data;
using System.Xml.Serialization;

public class KeyCoreData : GameDataWrapper
{
    public KeyCoreData(IGameData gameData) : base(gameData)
    {
    }

	public KeyFacade Facade { get; private set; }
    public AiInputKey AiInputKey { get; private set; }
    
    public void Init(KeyFacade facade, AiInputKey aiInputKey)
    {
        Facade = facade;
        AiInputKey = aiInputKey;
    }
}
