/*
 * Wraps a Unity NetworkPlayer and exposes its addresses, ports and GUID through INetworkPlayer.
 * The server module uses the GUID to match players across connect and disconnect callbacks.
 */
using com.VelteRel.Net;
using UnityEngine;

public class UnityNetworkPlayer : INetworkPlayer
{
    private readonly NetworkPlayer _networkPlayer;

    public UnityNetworkPlayer(NetworkPlayer networkPlayer)
    {
        _networkPlayer = networkPlayer;
    }

    public string ExternalIP { get { return _networkPlayer.externalIP; } }
    public int ExternalPort { get { return _networkPlayer.externalPort; } }
    public string GUID { get { return _networkPlayer.guid; } }
    public string IpAddress { get { return _networkPlayer.ipAddress; } }
    public int Port { get { return _networkPlayer.port; } }
}
