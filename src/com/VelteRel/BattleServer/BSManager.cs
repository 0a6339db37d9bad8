/*
 * Static entry point of the battle server. Callers set the server info and the lifecycle steps,
 * then Start checks that both are present and runs the lifecycle once.
 */
using System;
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.Data;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle;
using com.VelteRel.BattleServer.LifeCircle.Steps;

namespace com.VelteRel.BattleServer
{
    public static class BSManager
    {
        private static IBSServerInfoData _serverInfoData;
        private static BSLifecycle _lifecycle;
        private static bool _isStarted;

        public static void Init(int numberOfParticipants)
        {
        }

        public static void SetServerInfoData(IBSServerInfoData infoData)
        {
            _serverInfoData = infoData;
        }

        /// <summary>
        /// Only the first call builds the lifecycle; later calls are ignored, so the steps cannot
        /// be replaced once set.
        /// </summary>
        public static void SetLifecicleSteps(IBSLifecycleStep[] steps)
        {
            if(_lifecycle == null)
                _lifecycle = new BSLifecycle(steps);
        }

        public static void Start()
        {
            if (_isStarted)
                return;
            
            if (_serverInfoData == null)
                throw new Exception("Server info data is not set");
            
            if (_lifecycle == null)
                throw new Exception("Server life cycle is not set");

            // The flag is set before the lifecycle runs, so a Start call made while the steps are
            // still running returns at once instead of starting them again.
            _isStarted = true;
            _lifecycle.Start();
        }

        public static IBSServerInfoData ServerInfo { get { return _serverInfoData; } }
    }
}
