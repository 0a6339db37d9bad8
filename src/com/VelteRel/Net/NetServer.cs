/*
 * Static facade over one INetServer core. It forwards server start, send, sync and disconnect,
 * exposes the core's connection counts and re-raises the core's events to its own static events.
 * Response and player events are wired in SetCore. The initialized and disconnected handlers are
 * attached only when InitializeServer or Disconnect is called, and they detach themselves on
 * delivery, so each call is paired with one notification. SetCore must come before every other
 * member, since all of them use _core.
 */
using System;

namespace com.VelteRel.Net {
    
    public static class NetServer {
        
        private static Action _disconnected;
        private static Action<byte[]> _responseRecieved;
        private static Action<INetworkPlayer> _playerConnected;
        private static Action<INetworkPlayer> _playerDisconnected;
        private static Action _serverInitialized;
        
        public static event Action Disconnected {
            add { _disconnected += value; }
            remove { _disconnected -= value; }
        }
        public static event Action<byte[]> ResponseRecieved {
            add { _responseRecieved += value; }
            remove { _responseRecieved -= value; }
        }
        public static event Action<INetworkPlayer> PlayerConnected {
            add { _playerConnected += value; }
            remove { _playerConnected -= value; }
        }
        public static event Action<INetworkPlayer> PlayerDisconnected {
            add { _playerDisconnected += value; }
            remove { _playerDisconnected -= value; }
        }
        public static event Action ServerInitialized {
            add { _serverInitialized += value; }
            remove { _serverInitialized -= value; }
        }
        
        private static INetServer _core;
        
        /// <summary>
        /// Throws on null; a valid core gets the response and player handlers attached immediately.
        /// </summary>
        public static void SetCore(INetServer core) {
            if (_core != null) {
                _core.ResponseRecieved -= OnResponseRecieved;
            }
            if (core == null) {
                throw new Exception("Not set net server");
            }
            _core = core;
            _core.ResponseRecieved += OnResponseRecieved;
            _core.PlayerConnected += OnPlayerConnected;
            _core.PlayerDisconnected += OnPlayerDisconnected;
        }
        
        /// <summary>
        /// Both counts are read straight from the core, so reading them before SetCore fails on the
        /// null reference.
        /// </summary>
        public static int MaxConnections { get { return _core.MaxConnections; } }
        
        public static int Connections { get { return _core.Connections; } }        

        private static void OnPlayerConnected(INetworkPlayer networkPlayer) {
            if (_playerConnected != null) {
                _playerConnected(networkPlayer);
            }
        }
        
        private static void OnPlayerDisconnected(INetworkPlayer networkPlayer) {
            if (_playerDisconnected != null) {
                _playerDisconnected(networkPlayer);
            }
        }
        
        /// <summary>
        /// Detaches itself before raising, so the handler added by Disconnect serves that one call.
        /// </summary>
        private static void OnDisconnected() {
            _core.Disconnected -= OnDisconnected;
            if (_disconnected != null) {
                _disconnected();
            }
        }
        
        /// <summary>
        /// Same one-shot pattern as OnDisconnected, paired with the attach in InitializeServer.
        /// </summary>
        private static void OnServerInitialized() {
            _core.ServerInitialized -= OnServerInitialized;
            if (_serverInitialized != null) {
                _serverInitialized();
            }
        }
        
        private static void OnResponseRecieved(byte[] data) {
            if (_responseRecieved != null) {
                _responseRecieved(data);
            }
        }
        
        public static void Disconnect () {
            // Attached before the call, so a disconnect the core reports during Disconnect itself
            // is still caught.
            _core.Disconnected += OnDisconnected;
            _core.Disconnect ();
        }
        
        public static void SendRequest (byte[] data) {
            _core.SendRequest (data);
        }
        
        public static void InitializeServer (int connections, int listenPort) {
            // Attached before starting, so an initialization reported during the call is not
            // missed.
            _core.ServerInitialized += OnServerInitialized;
            _core.InitializeServer (connections, listenPort);
        }
        
        public static void Sync () {
            _core.Sync ();
        }
    }
}
