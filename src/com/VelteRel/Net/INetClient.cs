/*
 * Client side of a byte link: it connects to one address or several, sends raw bytes and raises
 * events on connection changes and incoming data.
 */
using System;

namespace com.VelteRel.Net
{
    public interface INetClient
    {
        event Action Connected;

        event Action Disconnected;

        event Action<byte[]> ResponseRecieved;

        void Connect(string ip, int remotePort, string password);

        void Connect(string[] ips, int remotePort, string password);

        void Disconnect();

        void SendRequest(byte[] data);

        void Sync();
    }
}
