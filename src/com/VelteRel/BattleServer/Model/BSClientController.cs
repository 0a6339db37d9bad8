/*
 * Client controller that runs the base game flow over a multiplayer client transport built from
 * the given parser, so events go out and come in through the network client.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Model
{
    public class BSClientController : BSGameController
    {
        public BSClientController(IGameData gameData, IGameEventHandler handler, IGameStep[] gameSteps, Parser parser) 
            : base(gameData, handler, gameSteps,new BSMultiplayerClientTransportEvent(parser))
        {
        }
    }
}
