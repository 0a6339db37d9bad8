/*
 * Single-player controller that runs the base game flow over a local transport, which feeds every
 * sent event straight back to the handler and needs no parser.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;

namespace com.VelteRel.BattleServer.Model
{
    public class BSSingleController : BSGameController
    {
        public BSSingleController(IGameData gameData, IGameEventHandler handler, IGameStep[] gameSteps) 
            : base(gameData, handler, gameSteps, new BSSingleTransportEvent())
        {
        }
    }
}
