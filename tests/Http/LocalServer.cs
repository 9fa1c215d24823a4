/*
 * Starts an HttpListener on a free loopback port, then serves requests one at a time on a
 * background task until Dispose closes the listener. Each request is stored in Calls before the
 * handler sees it, and the handler's status and body become a JSON reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Tests.Http
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 and a free port: records each request and answers it with what
    /// the test's handler returns.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        public sealed class Call
        {
            public string Method;
            public string PathAndQuery;
            public WebHeaderCollection Headers = new WebHeaderCollection();
            public string Body;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<Call, (int status, string body)> _handler;
        public readonly List<Call> Calls = new List<Call>();
        public readonly string Url;

        public LocalServer(Func<Call, (int status, string body)> handler)
        {
            _handler = handler;
            // The URL ends with a slash, as HttpListener prefixes require.
            Url = "http://127.0.0.1:" + FreePort() + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Serving is not awaited; the constructor returns as soon as the listener has started.
            Task.Run(Serve);
        }

        /// <summary>
        /// Also gives tests an address where nothing listens: the port is released at once, so a
        /// request to it fails to connect.
        /// </summary>
        public static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener, the pending GetContextAsync throws and the
                // loop ends quietly.
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                var call = new Call { Method = context.Request.HttpMethod, PathAndQuery = context.Request.Url.PathAndQuery };
                call.Headers.Add(context.Request.Headers);
                using (var reader = new StreamReader(context.Request.InputStream))
                    call.Body = reader.ReadToEnd();
                // The lock is needed because Calls grows on the serving task while the test thread
                // may read it.
                lock (Calls) Calls.Add(call);
                var (status, body) = _handler(call);
                // A null body from the handler is sent as an empty reply.
                var bytes = Encoding.UTF8.GetBytes(body ?? "");
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
