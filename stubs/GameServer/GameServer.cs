// Stand-in for the game's web server: HTTP on 127.0.0.1, the envelope, dispatch and the long poll.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServerStub
{
    /// <summary>
    /// Listens on http://127.0.0.1:PORT/ and answers the game client's POSTs {clnt, method, params} with
    /// {ok, method, error, notifs, result}, from accounts kept in memory. Port 0 picks a free port.
    /// </summary>
    public sealed class GameServer
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private readonly Dictionary<string, Handler> _handlers = new Dictionary<string, Handler>();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private HttpListener _listener;

        internal ServerSettings Settings { get; }
        internal World World { get; }
        public int Port { get; private set; }

        public GameServer(ServerSettings settings)
        {
            Settings = settings;
            World = new World(settings, GameData.Load(settings));
            new GameMethods(this);
            new PlatformMethods(this);
        }

        public void Start()
        {
            Port = Settings.Port;
            if (Port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            Task.Run(Loop);
        }

        public void Stop()
        {
            _stop.Cancel();
            _listener.Close();
        }

        /// <summary>Registers a method; `open` ones need no identity.</summary>
        internal void On(string uri, string method, Func<Call, JsonNode> run, bool open = false)
        {
            _handlers[uri + " " + method] = new Handler(run, open);
        }

        private async Task Loop()
        {
            while (!_stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (_stop.IsCancellationRequested)
                {
                    return;
                }
                _ = Task.Run(() => Serve(context));
            }
        }

        private async Task Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            string method = "";
            JsonObject reply;
            try
            {
                if (context.Request.HttpMethod == "GET" && path.StartsWith("/api/status/"))
                {
                    bool ok = World.VersionOk(path.Substring("/api/status/".Length));
                    reply = Envelope(ok, "", ok ? null : new ApiError("sessions.updateRequired", "", "update required"), new JsonObject());
                }
                else
                {
                    string body = await new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
                    var request = JsonNode.Parse(body) as JsonObject ?? new JsonObject();
                    method = J.Str(request, "method") ?? "";
                    var parameters = request["params"] as JsonObject ?? new JsonObject();
                    string segment = path.Substring(path.LastIndexOf('/') + 1);
                    string uri = segment == "matcher" || segment == "battle" ? segment : path;
                    reply = uri == "/events/v1" && method == "getEvents" ? await Poll(parameters) : Invoke(uri, method, parameters);
                }
            }
            catch (Exception e)
            {
                reply = Envelope(false, method, new ApiError(e is JsonException ? "api.badRequest" : "api.internalError", "", e.Message), new JsonObject());
            }
            var error = (JsonObject)reply["error"];
            Settings.Log.WriteLine(context.Request.HttpMethod + " " + path + " " + method + " -> " +
                ((bool)reply["ok"] ? "ok" : "error " + error["name"] + " code '" + error["code"] + "'"));
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToJsonString(Json));
            try
            {
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception) when (_stop.IsCancellationRequested)
            {
            }
        }

        private JsonObject Invoke(string uri, string method, JsonObject parameters)
        {
            Handler handler;
            if (!_handlers.TryGetValue(uri + " " + method, out handler))
            {
                return Envelope(false, method, new ApiError("api.unknownMethod", "", "no method " + method + " on " + uri), new JsonObject());
            }
            lock (World)
            {
                var call = new Call { P = parameters, Method = method };
                World.CloseWeek();
                try
                {
                    call.Acc = World.Auth(parameters);
                    if (call.Acc == null && !handler.Open)
                    {
                        throw World.AuthFailure();
                    }
                    return Envelope(true, method, null, handler.Run(call), call.Extra);
                }
                catch (ApiError e)
                {
                    return Envelope(false, method, e, new JsonObject());
                }
            }
        }

        /// <summary>getEvents: events with num above ack (an ack of -1 numbers the pending ones from 1), or, when there are none, an empty list after the timeout.</summary>
        private async Task<JsonObject> Poll(JsonObject parameters)
        {
            int ack = J.Int(parameters, "ack");
            var deadline = DateTime.UtcNow.AddSeconds(Settings.EventsTimeoutSeconds);
            while (true)
            {
                Task signal;
                lock (World)
                {
                    var acc = World.Auth(parameters);
                    if (acc == null)
                    {
                        return Envelope(false, "getEvents", World.AuthFailure(), new JsonObject());
                    }
                    if (ack < 0)
                    {
                        // The game counts the events it has had since it last cleared its queue: -1 starts the count afresh.
                        for (int i = 0; i < acc.Events.Count; i++)
                            acc.Events[i]["num"] = i + 1;
                        acc.EventNum = acc.Events.Count;
                        ack = 0;
                    }
                    acc.Events.RemoveAll(e => (int)e["num"] <= ack);
                    if (acc.Events.Count > 0 || DateTime.UtcNow >= deadline || _stop.IsCancellationRequested)
                    {
                        var result = new JsonObject { ["num"] = acc.EventNum, ["events"] = J.Arr(acc.Events.Select(e => e.DeepClone())) };
                        return Envelope(true, "getEvents", null, result);
                    }
                    signal = acc.Signal.Task;
                }
                var left = deadline - DateTime.UtcNow;
                await Task.WhenAny(signal, Task.Delay(left > TimeSpan.Zero ? left : TimeSpan.Zero, _stop.Token));
            }
        }

        private static JsonObject Envelope(bool ok, string method, ApiError error, JsonNode result, JsonObject extra = null)
        {
            var reply = new JsonObject
            {
                ["ok"] = ok,
                ["method"] = method,
                ["error"] = new JsonObject { ["name"] = error?.Name ?? "", ["message"] = error?.Message ?? "", ["code"] = error?.Code ?? "" },
                ["notifs"] = new JsonArray(),
                ["result"] = result ?? new JsonObject(),
            };
            if (extra != null)
            {
                foreach (var pair in extra.ToList())
                {
                    extra.Remove(pair.Key);
                    reply[pair.Key] = pair.Value;
                }
            }
            return reply;
        }

        private sealed record Handler(Func<Call, JsonNode> Run, bool Open);
    }

    /// <summary>One request: its params, its method and the account its identity names.</summary>
    internal sealed class Call
    {
        public JsonObject P;
        public string Method;
        public Account Acc;
        public JsonObject Extra;
    }

    /// <summary>An answer with ok:false.</summary>
    internal sealed class ApiError : Exception
    {
        public string Name { get; }
        public string Code { get; }

        public ApiError(string name, string code, string message) : base(message)
        {
            Name = name;
            Code = code;
        }
    }

    /// <summary>Reading params and writing results.</summary>
    internal static class J
    {
        /// <summary>The first of the names present, as text.</summary>
        public static string Str(JsonObject p, params string[] names)
        {
            foreach (string name in names)
            {
                var node = p?[name];
                if (node != null)
                {
                    return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
                }
            }
            return null;
        }

        public static int Int(JsonObject p, params string[] names)
        {
            double value;
            return double.TryParse(Str(p, names), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? (int)value : 0;
        }

        public static bool Bool(JsonObject p, string name)
        {
            string text = Str(p, name);
            return text == "true" || text == "True" || text == "1";
        }

        public static List<string> Strs(JsonObject p, string name)
        {
            var list = new List<string>();
            if (p?[name] is JsonArray array)
            {
                foreach (var node in array)
                {
                    list.Add(node == null ? null : node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString());
                }
            }
            return list;
        }

        public static JsonArray Arr<T>(IEnumerable<T> values)
        {
            return new JsonArray(values.Select(v => v as JsonNode ?? JsonValue.Create(v)).ToArray());
        }
    }
}
