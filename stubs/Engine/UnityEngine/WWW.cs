// Stand-in for the Unity engine's WWW (real HTTP through one shared HttpClient) and Ping (a timed ICMP echo).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>GET without post data, POST with it; runs in the background and sets isDone when finished.</summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient Client = new HttpClient();
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private volatile bool _done;
        private byte[] _bytes;
        private string _error;
        private Texture2D _texture;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null)
                request.Content = new ByteArrayContent(postData);
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                {
                    request.Content.Headers.Remove(header.Key);
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            Task.Run(() => Send(request));
        }

        private async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (var response = await Client.SendAsync(request, _cancel.Token))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                        _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            finally
            {
                request.Dispose();
                _done = true;
            }
        }

        public string url { get; }

        public bool isDone
        {
            get { return _done; }
        }

        /// <summary>Null on success; "404 Not Found" and the like on an HTTP failure; the exception message otherwise.</summary>
        public string error
        {
            get { return _done ? _error : null; }
        }

        public string text
        {
            get { return _done && _bytes != null ? Encoding.UTF8.GetString(_bytes).TrimStart('\uFEFF') : ""; }
        }

        /// <summary>A blank texture: images are not decoded.</summary>
        public Texture2D texture
        {
            get { return _texture ?? (_texture = new Texture2D { name = url }); }
        }

        public void Dispose()
        {
            _cancel.Cancel();
        }
    }

    /// <summary>An ICMP echo to the address in the background; done when the reply comes, never when none does.</summary>
    public sealed class Ping
    {
        private volatile bool _done;
        private int _time = -1;

        public Ping(string address)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (var echo = new System.Net.NetworkInformation.Ping())
                    {
                        var clock = Stopwatch.StartNew();
                        if ((await echo.SendPingAsync(address, 5000)).Status == IPStatus.Success)
                        {
                            _time = (int)Math.Ceiling(clock.Elapsed.TotalMilliseconds);
                            _done = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        public bool isDone
        {
            get { return _done; }
        }

        /// <summary>The round trip in whole milliseconds, rounded up; -1 until done.</summary>
        public int time
        {
            get { return _done ? _time : -1; }
        }
    }
}
