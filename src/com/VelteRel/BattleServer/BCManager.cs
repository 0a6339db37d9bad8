/*
 * Keeps the battle id, host and port passed to Init, and opens the network client connection to
 * that host and port. Init must run first, or Connect uses a null host and port 0.
 */
using com.VelteRel.Debug;
using com.VelteRel.Net;

namespace com.VelteRel.BattleServer
{
    public static class BCManager
    {
        private static string _battleId;
        private static string _host;
        private static int _port;

        public static void Init(string battleId, string host, int port)
        {
            _battleId = battleId;
            _host = host;
            _port = port;
        }

        public static void Connect()
        {
            NetClient.Connect(_host, _port, "");
        }

        public static string BattleId { get { return _battleId; }}
    }
}
