// Stand-in for Crestron's SimplSharp HTTP client and URL encoding, handed on to System.Net.
using System;
using System.Text;
using System.Threading;

namespace Crestron.SimplSharp.Net
{
    public static class HttpUtility
    {
        public static string UrlEncode(string text)
        {
            return System.Net.WebUtility.UrlEncode(text);
        }
    }
}

namespace Crestron.SimplSharp.Net.Http
{
    public enum HTTP_CALLBACK_ERROR
    {
        COMPLETED,
        UNKNOWN_ERROR,
    }

    public delegate void HttpClientStringCallback(string data, HTTP_CALLBACK_ERROR error, object userObject);

    public class HttpClient
    {
        private readonly System.Net.Http.HttpClient _client = new System.Net.Http.HttpClient();
        private CancellationTokenSource _cancel = new CancellationTokenSource();
        private int _busy;

        /// <summary>
        /// TimeoutEnabled is stored but never read in this stub, so a request is bounded only by
        /// the System.Net.Http client's default 100-second timeout. Crestron's client applies its
        /// own Timeout when this is set.
        /// </summary>
        public bool TimeoutEnabled { get; set; }

        public bool KeepAlive { get; set; }

        public bool ProcessBusy
        {
            get { return _busy != 0; }
        }

        /// <summary>Sends a GET on a thread of its own and calls back there with the body, or with an error and empty text.</summary>
        public int GetAsyncEx(string url, Encoding encoding, HttpClientStringCallback callback, object userObject)
        {
            System.Threading.Interlocked.Exchange(ref _busy, 1);
            var cancel = _cancel;
            var thread = new Thread(() =>
            {
                string data = string.Empty;
                var error = HTTP_CALLBACK_ERROR.COMPLETED;
                try
                {
                    var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url);
                    request.Headers.ConnectionClose = !KeepAlive;
                    using (var response = _client.Send(request, cancel.Token))
                    {
                        var body = new System.IO.MemoryStream();
                        response.Content.ReadAsStream(cancel.Token).CopyTo(body);
                        data = encoding.GetString(body.ToArray());
                    }
                }
                catch (Exception)
                {
                    data = string.Empty;
                    error = HTTP_CALLBACK_ERROR.UNKNOWN_ERROR;
                }
                System.Threading.Interlocked.Exchange(ref _busy, 0);
                if (!cancel.IsCancellationRequested)
                {
                    callback(data, error, userObject);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return 0;
        }

        public void Abort()
        {
            _cancel.Cancel();
            _cancel = new CancellationTokenSource();
        }
    }
}
