using System;

namespace com.VelteRel.Net
{
    /// <summary>
    /// What the client and the server modules share: sending and receiving data.
    /// </summary>
    public interface INetComunication
    {
        event Action Disconnected;

        event Action<byte[]> ResponseRecieved;

        void Disconnect();

        void SendRequest(byte[] data);
    }
}
