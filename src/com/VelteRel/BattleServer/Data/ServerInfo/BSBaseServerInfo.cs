/*
 * Builds server info as layers. BSBaseServerInfo holds the core battle id, host, port and
 * participant count, and each other class adds one group of values while wrapping a child
 * IBSServerInfoData handed to the BSServerInfoWrapper base. Lifecycle steps ask
 * BSManager.ServerInfo for a layer with GetInfo<T> and cast the result to that type. Every getter
 * reads its argument's Value when called, so these objects can be built before the command line is
 * parsed and still report the parsed values.
 */
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.Debug;
using Privanor;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
    public class BSBaseServerInfo : IBSServerInfoData
    {
        private BSStringArgument _battleId;
        private BSStringArgument _host;
        private BSIntArgument _port;
        private BSIntArgument _numberOfParticipants;

        public BSBaseServerInfo(
            BSStringArgument battleId, 
            BSStringArgument host,
            BSIntArgument port, 
            BSIntArgument numberOfParticipants)
        {
            _battleId = battleId;
            _host = host;  
            _port = port;  
            _numberOfParticipants =  numberOfParticipants;
        }

        /// <summary>
        /// Answers only for itself: it returns this when it is a T and null otherwise, so a caller
        /// asking for any other type gets null after the cast.
        /// </summary>
        public IBSServerInfoData GetInfo<T>() where T : IBSServerInfoData
        {
            return this is T ? this : null;
        }

        public string BattleId { get { return _battleId.Value; } }

        public string Host { get { return _host.Value; } }

        public int Port { get { return _port.Value; } }

        public int NumberOfParticipants { get { return _numberOfParticipants.Value; } }
    }

    /// <summary>
    /// Adds the log file name and the log directory, which the log init step reads.
    /// </summary>
    public class BSLogInfo : BSServerInfoWrapper
    {
        private BSStringArgument _logFileName;
        private BSStringArgument _logPath;

        public BSLogInfo(BSStringArgument logFileName, BSStringArgument logPath, IBSServerInfoData child) : base(child)
        {
            _logFileName = logFileName;
            _logPath = logPath;
        }

        public string FileName { get { return _logFileName.Value; } }

        public string Path { get { return _logPath.Value; } }
    }
    
    public class BSMatchreInfo : BSServerInfoWrapper
    {
        private BSStringArgument _matcherUri;

        public BSMatchreInfo(BSStringArgument matcherUri, IBSServerInfoData child) : base(child)
        {
            _matcherUri = matcherUri;
        }

        public string MatcherUri { get { return _matcherUri.Value; } }
    }

    public class BSServerTimeLifeInfo : BSServerInfoWrapper
    {
        private BSIntArgument _serverTimeLife;

        public BSServerTimeLifeInfo(BSIntArgument serverTimeLife, IBSServerInfoData child) : base(child)
        {
            _serverTimeLife = serverTimeLife;
        }
        
        public int ServerTimeLife { get { return _serverTimeLife.Value; } }
    }

    /// <summary>
    /// Adds the map name as a string value.
    /// </summary>
    public class BSMapInfo : BSServerInfoWrapper
    {
        private BSStringArgument _map;

        public BSMapInfo(BSStringArgument map, IBSServerInfoData child) : base(child)
        {
            _map = map;
        }

        public string Map { get { return _map.Value; } }
    }
}
