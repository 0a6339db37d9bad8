/*
 * Starts the network server with the participant count and port from the base server info. The
 * step finishes when the server reports that it is initialized.
 */
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.Debug;
using com.VelteRel.Net;
using Privanor;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    public class BSInitializeServerStep : BSBaseLifecycleStep
    {
        private Logger _logger = LogManager.GetLogger("InitializeServerStep");
        
        public override void Start()
        {
            // Subscribing before InitializeServer means a notification raised during that call is
            // still caught.
            NetServer.ServerInitialized += OnServerInitializedHandler;
            
            var data = (BSBaseServerInfo)BSManager.ServerInfo.GetInfo<BSBaseServerInfo>();
            NetServer.InitializeServer(data.NumberOfParticipants, data.Port);
        }

        private void OnServerInitializedHandler()
        {
            var data = (BSBaseServerInfo)BSManager.ServerInfo.GetInfo<BSBaseServerInfo>();
            string dbgMsg = "Server is initialized port = " + data.Port + " number of participants = " + data.NumberOfParticipants;
            DebugManager.Log(dbgMsg);
            _logger.Debug(dbgMsg);
            
            // Unsubscribing here makes the step finish once, even if the server raises the event
            // again.
            NetServer.ServerInitialized -= OnServerInitializedHandler;
            OnFinished();
        }

        public override string StepId { get { return "InitializeServerStep"; } }
    }
}
