// Stand-in for the Unity engine's legacy networking: Network, NetworkView.RPC and the connection messages, over TCP on loopback.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Unity's RPCMode also has OthersBuffered and AllBuffered, which keep calls for players who
    /// join later. This stub has no buffered modes.
    /// </summary>
    public enum RPCMode
    {
        Server,
        Others,
        All
    }

    public enum NetworkConnectionError
    {
        NoError,
        ConnectionFailed,
        TooManyConnectedPlayers,
        AlreadyConnectedToServer,
        CreateSocketOrThreadFailure
    }

    public enum NetworkDisconnection
    {
        LostConnection,
        Disconnected
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute
    {
    }

    public struct NetworkPlayer
    {
        private readonly int _id;

        internal NetworkPlayer(int id, string guid, string ipAddress, int port)
        {
            _id = id;
            this.guid = guid;
            this.ipAddress = ipAddress;
            this.port = port;
        }

        public string guid { get; }

        public string ipAddress { get; }

        public int port { get; }

        public string externalIP
        {
            get { return ipAddress; }
        }

        public int externalPort
        {
            get { return port; }
        }

        public override string ToString()
        {
            return _id.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class NetworkView : Behaviour
    {
        internal readonly string _viewId = Guid.NewGuid().ToString("N");

        /// <summary>Sends the method name and the arguments (as text) to the peers that <paramref name="mode"/> names.</summary>
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            Network.Send(_viewId, name, mode, args);
        }
    }

    /// <summary>
    /// One JSON string array per line: ["W", id] welcomes a client, ["F", error] refuses it, ["R", method, mode, view, args...]
    /// carries an RPC. Sockets work on background threads; every message and RPC is queued and run inside EngineLoop.Frame.
    /// </summary>
    public static class Network
    {
        private sealed class Peer
        {
            internal TcpClient Client;
            internal StreamWriter Writer;
            internal NetworkPlayer Player;
            internal volatile bool Closing;

            internal void Write(string[] message)
            {
                lock (this)
                {
                    try
                    {
                        Writer?.WriteLine(JsonSerializer.Serialize(message));
                    }
                    catch (Exception)
                    {
                        // the reading thread sees the broken connection
                    }
                }
            }

            internal void Close()
            {
                Closing = true;
                lock (this)
                    Client?.Close();
            }
        }

        private static readonly object Lock = new object();
        private static readonly ConcurrentQueue<(int Epoch, Action Action)> Inbox = new ConcurrentQueue<(int, Action)>();
        private static readonly List<Peer> Clients = new List<Peer>();
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private static int _epoch;
        private static TcpListener _listener;
        private static Peer _server;
        private static int _maxConnections;
        private static int _lastPlayerId;

        /// <summary>Listens on 127.0.0.1:listenPort; OnServerInitialized follows in the next frame.</summary>
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            if (_listener != null)
                return NetworkConnectionError.CreateSocketOrThreadFailure;
            // useNat is ignored here, whereas in Unity passing true turns on NAT punchthrough.
            var listener = new TcpListener(IPAddress.Loopback, listenPort);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Debug.LogError("Failed to initialize network interface. " + e.Message);
                return NetworkConnectionError.CreateSocketOrThreadFailure;
            }
            _listener = listener;
            _maxConnections = connections;
            int epoch = _epoch;
            StartThread(() => Accept(listener, epoch));
            Post(epoch, () => Scene.SendToAll("OnServerInitialized"));
            return NetworkConnectionError.NoError;
        }

        public static NetworkConnectionError Connect(string host, int remotePort, string password = "")
        {
            return Connect(new[] { host }, remotePort, password);
        }

        /// <summary>Tries the hosts in turn; OnConnectedToServer or OnFailedToConnect follows in a later frame.</summary>
        public static NetworkConnectionError Connect(string[] hosts, int remotePort, string password = "")
        {
            // The password is never sent or checked here, whereas in Unity it must match the
            // server's Network.incomingPassword.
            var peer = new Peer();
            lock (Lock)
            {
                if (_server != null)
                    return NetworkConnectionError.AlreadyConnectedToServer;
                _server = peer;
            }
            int epoch = _epoch;
            StartThread(() => Join(peer, hosts, remotePort, epoch));
            return NetworkConnectionError.NoError;
        }

        /// <summary>Closes this process's connection to a server if it has one, else shuts its server down.</summary>
        public static void Disconnect()
        {
            Peer server;
            lock (Lock)
            {
                server = _server;
                _server = null;
            }
            if (server == null && _listener == null)
                return;
            if (server != null)
                server.Close();
            else
            {
                _listener.Stop();
                _listener = null;
                Peer[] clients;
                lock (Lock)
                {
                    clients = Clients.ToArray();
                    Clients.Clear();
                }
                foreach (var client in clients)
                    client.Close();
            }
            Post(_epoch, () => Scene.SendToAll("OnDisconnectedFromServer", NetworkDisconnection.Disconnected));
        }

        internal static void Send(string viewId, string name, RPCMode mode, object[] args)
        {
            // Each argument is sent as invariant-culture text and parsed back against the
            // receiving method's parameter types. Strings, enums, numbers and bool survive this. A
            // Vector3, Quaternion or NetworkPlayer, which Unity's RPCs carry, fails ChangeType in
            // ConvertArgument, so Deliver logs the exception and skips that script.
            var values = (args ?? new object[0]).Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)).ToArray();
            var message = new[] { "R", name, mode.ToString(), viewId }.Concat(values).ToArray();
            Peer server;
            Peer[] clients;
            lock (Lock)
            {
                server = _server?.Writer != null ? _server : null;
                clients = Clients.ToArray();
            }
            bool toServer = server != null && (mode == RPCMode.Server || _listener == null);
            bool toClients = !toServer && mode != RPCMode.Server && _listener != null;
            bool local = mode == RPCMode.All || (mode == RPCMode.Server && !toServer && _listener != null);
            if (!toServer && !toClients && !local)
            {
                Debug.LogError("Can't send RPC function since no connection was started.");
                return;
            }
            if (toServer)
                server.Write(message);
            if (toClients)
            {
                foreach (var client in clients)
                    client.Write(message);
            }
            if (local)
                Deliver(name, null, values);
        }

        internal static void Dispatch()
        {
            while (Inbox.TryDequeue(out var item))
            {
                if (item.Epoch == _epoch)
                    item.Action();
            }
        }

        internal static void Shutdown()
        {
            Interlocked.Increment(ref _epoch);
            lock (Lock)
            {
                _server?.Close();
                _server = null;
                foreach (var client in Clients)
                    client.Close();
                Clients.Clear();
            }
            _listener?.Stop();
            _listener = null;
            Inbox.Clear();
        }

        private static void Post(int epoch, Action action)
        {
            if (epoch == Volatile.Read(ref _epoch))
                Inbox.Enqueue((epoch, action));
        }

        private static void StartThread(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private static StreamWriter Writer(TcpClient client)
        {
            client.NoDelay = true;
            return new StreamWriter(client.GetStream(), Utf8) { AutoFlush = true, NewLine = "\n" };
        }

        private static void Accept(TcpListener listener, int epoch)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                var endPoint = (IPEndPoint)client.Client.RemoteEndPoint;
                var peer = new Peer { Client = client, Writer = Writer(client) };
                bool full;
                lock (Lock)
                {
                    full = Clients.Count >= _maxConnections;
                    if (!full)
                    {
                        peer.Player = new NetworkPlayer(++_lastPlayerId, Guid.NewGuid().ToString(), endPoint.Address.ToString(), endPoint.Port);
                        Clients.Add(peer);
                    }
                }
                if (full)
                {
                    peer.Write(new[] { "F", nameof(NetworkConnectionError.TooManyConnectedPlayers) });
                    client.Close();
                    continue;
                }
                peer.Write(new[] { "W", peer.Player.ToString() });
                Post(epoch, () => Scene.SendToAll("OnPlayerConnected", peer.Player));
                StartThread(() => Read(peer, new StreamReader(client.GetStream(), Utf8), epoch, true));
            }
        }

        private static void Join(Peer peer, string[] hosts, int port, int epoch)
        {
            var error = NetworkConnectionError.ConnectionFailed;
            foreach (var host in hosts)
            {
                var client = new TcpClient();
                try
                {
                    client.Connect(host, port);
                    var reader = new StreamReader(client.GetStream(), Utf8);
                    var reply = JsonSerializer.Deserialize<string[]>(reader.ReadLine() ?? "[\"F\",\"ConnectionFailed\"]");
                    if (reply[0] == "W")
                    {
                        lock (peer)
                        {
                            peer.Client = client;
                            peer.Writer = Writer(client);
                        }
                        if (peer.Closing)
                        {
                            client.Close();
                            return;
                        }
                        Post(epoch, () => Scene.SendToAll("OnConnectedToServer"));
                        Read(peer, reader, epoch, false);
                        return;
                    }
                    error = Enum.Parse<NetworkConnectionError>(reply[1]);
                }
                catch (Exception)
                {
                    // try the next host
                }
                client.Close();
            }
            lock (Lock)
            {
                if (_server == peer)
                    _server = null;
            }
            if (!peer.Closing)
                Post(epoch, () => Scene.SendToAll("OnFailedToConnect", error));
        }

        private static void Read(Peer peer, StreamReader reader, int epoch, bool serverSide)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var message = JsonSerializer.Deserialize<string[]>(line);
                    if (message.Length >= 4 && message[0] == "R")
                        Post(epoch, () => Receive(peer, message, serverSide));
                }
            }
            catch (Exception)
            {
                // a closed or broken connection ends the loop
            }
            if (peer.Closing)
                return;
            lock (Lock)
            {
                if (serverSide)
                    Clients.Remove(peer);
                else if (_server == peer)
                    _server = null;
            }
            if (serverSide)
                Post(epoch, () => Scene.SendToAll("OnPlayerDisconnected", peer.Player));
            else
                Post(epoch, () => Scene.SendToAll("OnDisconnectedFromServer", NetworkDisconnection.LostConnection));
        }

        // The server relays Others/All calls from a client to the other clients.
        private static void Receive(Peer peer, string[] message, bool serverSide)
        {
            if (serverSide && message[2] != nameof(RPCMode.Server))
            {
                Peer[] others;
                lock (Lock)
                    others = Clients.Where(c => c != peer).ToArray();
                foreach (var other in others)
                    other.Write(message);
            }
            Deliver(message[1], message[3], message.Skip(4).ToArray());
        }

        // Calls the [RPC] method of that name on every live script, except on the object whose NetworkView sent it.
        // Limit: views have no ids shared between processes, so the receiver is chosen by method name alone; within one
        // process (a server and a client, as tests run) skipping the sender's object keeps a call from coming back to it.
        private static void Deliver(string name, string senderView, string[] args)
        {
            foreach (var script in Scene.Behaviours.ToArray())
            {
                if (script._destroyed || !script._gameObject.activeInHierarchy)
                    continue;
                if (senderView != null && script._gameObject._components.OfType<NetworkView>().Any(v => v._viewId == senderView))
                    continue;
                // A method is chosen only when its parameter count equals the argument count. A
                // method with Unity's optional trailing NetworkMessageInfo parameter is therefore
                // never called here.
                var method = Scene.Methods(script.GetType(), name)
                    .FirstOrDefault(m => m.IsDefined(typeof(RPC), true) && m.GetParameters().Length == args.Length);
                if (method == null)
                    continue;
                var parameters = method.GetParameters();
                object[] values;
                try
                {
                    values = args.Select((a, i) => ConvertArgument(a, parameters[i].ParameterType)).ToArray();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    continue;
                }
                Scene.Invoke(script, method, values);
            }
        }

        private static object ConvertArgument(string value, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
                return value;
            return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
