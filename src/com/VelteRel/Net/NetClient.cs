/*
 * Static facade that forwards connect, send, sync and disconnect calls to one INetClient core and
 * re-raises that core's connected, disconnected and response events to its own subscribers.
 * SetCore must run before any other call, because every method dereferences _core directly.
 * Subscribers attach to the static events here rather than to the core, so they stay attached when
 * the core is replaced.
 */
using System;

namespace com.VelteRel.Net {
    
    public class NetClient {
        private static Action _disconnected;
        private static Action _connected;
        private static Action<byte[]> _responseRecieved;
        public static event Action Disconnected {
            add { _disconnected += value; }
            remove { _disconnected -= value; }
        }
        public static event Action Connected {
            add { _connected += value; }
            remove { _connected -= value; }
        }
        public static event Action<byte[]> ResponseRecieved {
            add { _responseRecieved += value; }
            remove { _responseRecieved -= value; }
        }
        
        private static INetClient _core;
        
        /// <summary>
        /// Throws on a null core. Otherwise the new core becomes the target of every forwarding
        /// call, and its three events are routed to the handlers below.
        /// </summary>
        public static void SetCore(INetClient core) {
            if (_core != null) {
                _core.ResponseRecieved -= OnResponseRecieved;
            }
            if (core == null) {
                throw new Exception("Not set net client");
            }
            _core = core;
            _core.Disconnected += OnDisconnected;
            _core.Connected += OnConnected;
            _core.ResponseRecieved += OnResponseRecieved;
        }
        
        private static void OnDisconnected() {
            if (_disconnected != null) {
                _disconnected();
            }
        }
        
        private static void OnConnected() {
            if (_connected != null) {
                _connected();
            }
        }
        
        /// <summary>
        /// Passes the raw bytes on unchanged; decoding is left to the subscribers.
        /// </summary>
        private static void OnResponseRecieved(byte[] data) {
            if (_responseRecieved != null) {
                _responseRecieved(data);
            }
        }
        
        public static void Disconnect () {
            _core.Disconnect();
        }
        
        public static void SendRequest (byte[] data) {
            _core.SendRequest(data);
        }
        
        public static void Connect(string ip, int remotePort, string password = "") {
            _core.Connect(ip, remotePort, password);
        }
        
        public static void Connect(string[] ips, int remotePort, string password = "") {
            _core.Connect(ips, remotePort, password);
        }
        
        public static void Sync() {
            _core.Sync();
        }
    }
}
