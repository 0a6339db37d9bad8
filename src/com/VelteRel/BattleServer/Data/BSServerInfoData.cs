/*
 * Groups the parsed battle id, host, port, matcher URI, server lifetime and participant count
 * behind plain getters. Each getter reads its argument's Value when called, so values parsed after
 * construction are seen.
 */
using com.VelteRel.BattleServer.CommandLineArguments;

namespace com.VelteRel.BattleServer.Data
{
    public class BSServerInfoData
    {
        private BSStringArgument _battleId;
        private BSStringArgument _host;
        private BSIntArgument _port;
        private BSStringArgument _matcherUri;
        private BSIntArgument _serverTimeLife;
        private BSIntArgument _numberOfParticipants;

        /// <summary>
        /// The participant count comes before the server lifetime in this parameter list. Both are
        /// BSIntArgument, so passing them in swapped order still compiles.
        /// </summary>
        public BSServerInfoData(
            BSStringArgument battleId, 
            BSStringArgument host,
            BSIntArgument port, 
            BSStringArgument matcherUri, 
            BSIntArgument numberOfParticipants,
            BSIntArgument serverTimeLife, 
            BSStringArgument logFileName, 
            BSStringArgument logPath)
        {
            _battleId = battleId;
            _host = host;
            _port = port;
            _matcherUri = matcherUri;
            _serverTimeLife = serverTimeLife;
            _numberOfParticipants =  numberOfParticipants;
        }

        /// <summary>
        /// A null argument passed to the constructor makes its getter throw on first read, not at
        /// construction.
        /// </summary>
        public string BattleId { get { return _battleId.Value; } }
        
        public string Host { get { return _host.Value; } }
        
        public int Port { get { return _port.Value; } }
        
        public string MatcherUri { get { return _matcherUri.Value; } }
        
        public int ServerTimeLife { get { return _serverTimeLife.Value; } }

        public int NumberOfParticipants { get { return _numberOfParticipants.Value; } }
    }
}
