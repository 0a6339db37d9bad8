/*
 * Adapts Unity's legacy networking to the server interfaces. It starts a server, sends byte
 * payloads to the other peers through an RPC, and turns Unity's network callbacks into its own
 * events. The constructor registers the instance with NetServer. IsInitialized becomes true only
 * when Unity reports the server ready, and SendRequest does nothing before then or after
 * Disconnect. Connected players are kept as wrapper objects matched by GUID, and the connection
 * count goes up or down in each connect or disconnect callback.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Net;
using UnityEngine;


/// <summary>
/// It serves as a wrapper for all multiplayer functionality of unity
/// </summary>
[RequireComponent(typeof(NetworkView))]
public class UnityNetServerModule : MonoBehaviour, INetServer, INetComunication, ISynchronizer
{
    /// <summary>
    /// These are the backing delegates for the events below. Each stays null until a handler is
    /// added, which is why every invocation checks for null first.
    /// </summary>
    private Action _disconnected;
    private Action<byte[]> _responseRecieved;
    private Action<INetworkPlayer> _playerConnected;
    private Action<INetworkPlayer> _playerDisconnected;
    private Action _serverInitialized;

    private int _maxConnections;
    private int _connections;
    private List<INetworkPlayer> _networkPlayers;

    public UnityNetServerModule()
    {
        _networkPlayers = new List<INetworkPlayer>(); 
        NetServer.SetCore(this);
    }

    public event Action Disconnected
    {
        add { _disconnected += value; }
        remove { _disconnected -= value; }
    }

    public event Action<byte[]> ResponseRecieved
    {
        add { _responseRecieved += value; }
        remove { _responseRecieved -= value; }
    }

    public event Action<INetworkPlayer> PlayerConnected
    {
        add { _playerConnected += value; }
        remove { _playerConnected -= value; }
    }

    public event Action<INetworkPlayer> PlayerDisconnected
    {
        add { _playerDisconnected += value; }
        remove { _playerDisconnected -= value; }
    }

    public event Action ServerInitialized
    {
        add { _serverInitialized += value; }
        remove { _serverInitialized -= value; }
    }

    public bool IsInitialized { get; private set; }

    public void InitializeServer(int connections, int listenPort)
    {
        _maxConnections = connections;
        // The false argument turns off NAT punchthrough. Success is reported later through
        // OnServerInitialized, not by this call.
        Network.InitializeServer(connections, listenPort, false);
    }

    public int MaxConnections { get { return _maxConnections; } }
    public int Connections { get {return _connections; } }

    public void Disconnect()
    {
        // This is cleared before disconnecting, so SendRequest stops sending at once.
        IsInitialized = false;
        Network.Disconnect();
    }

    public void SendRequest(byte[] data)
    {
        // RPC arguments go out here as a string. The bytes are Base64 encoded, sent to every peer
        // except this one, and decoded again in ReadData on each receiver.
        if (IsInitialized)
            networkView.RPC("ReadData", RPCMode.Others, Convert.ToBase64String(data));
    }

    [RPC]
    void ReadData(string data)
    {
        // Data that arrives while no handler is subscribed is dropped.
        if (_responseRecieved == null)
            return;

        _responseRecieved(Convert.FromBase64String(data));
    }

    /// <summary>
    /// Called on clients when connection has failed.
    /// </summary>
    void OnFailedToConnect(NetworkConnectionError error)
    {
        Debug.Log("Could not connect to server: " + error);
        if (_disconnected != null)
            _disconnected();
    }

    /// <summary>
    /// Called on the server when server initialization has completed.
    /// </summary>
    void OnServerInitialized()
    {
        IsInitialized = true;
        Debug.Log("Server initialized and ready");

        if (_serverInitialized != null)
            _serverInitialized();
    }

    /// <summary>
    /// Called on the server whenever a new player has successfully connected.
    /// </summary>
    void OnPlayerConnected(NetworkPlayer player)
    {
        _connections++;

        // An existing wrapper stored under this GUID is reused instead of adding a duplicate.
        var netPlayer = _networkPlayers.Find(c => c.GUID == player.guid);

        if (netPlayer == null)
        {
            netPlayer = new UnityNetworkPlayer(player);
            _networkPlayers.Add(netPlayer);
        }

        if (_playerConnected != null)
            _playerConnected(netPlayer);
    }

    /// <summary>
    /// Called on the server whenever a player has disconnected.
    /// </summary>
    void OnPlayerDisconnected(NetworkPlayer player)
    {
        _connections--;

        var netPlayer = _networkPlayers.Find(c => c.GUID == player.guid);

        // When no wrapper is stored, one is created and added only so it can be removed below.
        // This way subscribers still receive a non-null player.
        if (netPlayer == null)
        {
            netPlayer = new UnityNetworkPlayer(player);
            _networkPlayers.Add(netPlayer);
        }

        _networkPlayers.Remove(netPlayer);
        
        if (_playerDisconnected != null)
            _playerDisconnected(netPlayer);   
    }

    public void Sync()
    {

    }
}
