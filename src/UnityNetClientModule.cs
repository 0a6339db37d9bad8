/*
 * Unity legacy-networking client. Outgoing byte requests are Base64-encoded and sent to the server
 * through the "ReadData" RPC, and incoming "ReadData" calls are decoded and raised as
 * ResponseRecieved. IsConnected and the Connected/Disconnected events are driven by Unity's
 * network callbacks, not by Connect itself. Awake registers the component with NetClient.
 */
using System;
using com.VelteRel.Net;
using UnityEngine;

/// <summary>
/// SendRequest needs a NetworkView, so Unity attaches one whenever this component is added.
/// </summary>
[RequireComponent(typeof(NetworkView))]
public class UnityNetClientModule : MonoBehaviour, INetClient
{
    //#################PROPERTIES##################
    #region PROPERTIES

    private Action _disconnected;
    /// <summary>
    /// Backing delegates for the explicit events, invoked directly by the callbacks below.
    /// </summary>
    private Action _connected;
    private Action<byte[]> _responseRecieved;

    #endregion

    //#################API###########################
    #region API

    public event Action Disconnected
    {
        add { _disconnected += value; }
        remove { _disconnected -= value; }
    }

    public event Action Connected
    {
        add { _connected += value; }
        remove { _connected -= value; }
    }

    public event Action<byte[]> ResponseRecieved
    {
        add { _responseRecieved += value; }
        remove { _responseRecieved -= value; }
    }

    public void Disconnect()
    {
        // The flag is cleared at once, so SendRequest stops sending even before Unity reports the
        // disconnect.
        IsConnected = false;
        Network.Disconnect();
    }

    public void SendRequest(byte[] data)
    {
        // Requests made while not connected are dropped silently, with no queue and no error.
        if (IsConnected)
            networkView.RPC("ReadData", RPCMode.Server, Convert.ToBase64String(data));
    }

    /// <summary>
    /// Returns without waiting, and IsConnected turns true only when OnConnectedToServer fires.
    /// </summary>
    public void Connect(string ip, int remotePort, string password = "")
    {
        Debug.Log("Connecting to ip = " + ip + " port = " + remotePort);
        Network.Connect(ip, remotePort, password);
    }

    public void Connect(string[] ips, int remotePort, string password = "")
    {
        Network.Connect(ips, remotePort, password);
    }

    public bool IsConnected { get; private set; }

    #endregion

    //################METHODS##########################
    #region RPC METHODS

    [RPC]
    private void ReadData(string data)
    {
        // Reverses the Base64 encoding done by SendRequest, so the server must send data in the
        // same form.
        if (_responseRecieved != null)
            _responseRecieved(Convert.FromBase64String(data));
    }

    #endregion

    //#################INTERNAL#########################
    #region INTERNAL

    private void OnConnectedToServer()
    {
        IsConnected = true;
        Debug.Log("Connected to server");
        if (_connected != null)
            _connected();

    }

    /// <summary>
    /// A failed attempt raises Disconnected, so subscribers cannot tell it apart from a dropped
    /// connection.
    /// </summary>
    private void OnFailedToConnect(NetworkConnectionError error)
    {
        IsConnected = false;
        Debug.Log("Could not connect to server: " + error);

        if (_disconnected != null)
            _disconnected();
    }


    private void Awake()
    {
        // Registering in Awake makes this client available before other components' Start methods
        // run.
        NetClient.SetCore(this);
    }

    #endregion



    public void Sync()
    {
        
    }

    /// <summary>
    /// Unity callback for a lost connection, which also fires after a local Disconnect call.
    /// </summary>
    void OnDisconnectedFromServer(NetworkDisconnection disconnection)
    {
        IsConnected = false;
        if (_disconnected != null)
            _disconnected();
        
    }
}
