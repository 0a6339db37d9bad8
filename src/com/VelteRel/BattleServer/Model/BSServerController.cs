/*
 * Server controller that runs the base game flow over a multiplayer server transport, which
 * encodes outgoing events and decodes incoming ones with the given parser.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Model
{
    public class BSServerController : BSGameController, IBSServerController
    {
        public BSServerController(IGameData gameData, IGameEventHandler handler, IGameStep[] gameSteps, Parser gameParser)
            : base(gameData, handler, gameSteps, new BSMultiplayerServerTransportEvent(gameParser))
        {
        }
        
        public void PlayerDisconnected(string playerId)
        {
        }
    }
}
