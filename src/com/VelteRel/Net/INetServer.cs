/*
 * Server side of a byte link: it opens with a connection limit and listen port, reports each
 * player joining or leaving, and sends and receives raw bytes.
 */
using System;

namespace com.VelteRel.Net
{
    public interface INetServer
    {
        event Action Disconnected;

        event Action ServerInitialized;

        event Action<byte[]> ResponseRecieved;

        event Action<INetworkPlayer> PlayerConnected;

        event Action<INetworkPlayer> PlayerDisconnected;

        int MaxConnections { get; }

        int Connections { get; }

        void InitializeServer(int connections, int listenPort);

        void Disconnect();

        void SendRequest(byte[] data);

        void Sync();
    }
}
