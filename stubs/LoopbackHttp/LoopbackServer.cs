// Stand-in for the HTTP servers the code names (the *.example hosts: API, feedback log, reports,
// update package). One server on 127.0.0.1 that the code reaches as its HTTP proxy
// (http_proxy / HttpClient.DefaultProxy), so no host name in the code changes. It answers each
// host and path from the handlers registered on it (the platform's in PlatformHosts), a handler
// for the path before one for the whole host, and keeps every request it was given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace LoopbackHttp
{
    public class HttpRequestData
    {
        public string Method { get; set; }
        public Uri Url { get; set; }
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body { get; set; } = new byte[0];

        public string BodyText => Encoding.UTF8.GetString(Body);

        /// <summary>The query parameters, decoded.</summary>
        public Dictionary<string, string> Query
        {
            get
            {
                var query = new Dictionary<string, string>();
                foreach (string part in Url.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    int i = part.IndexOf('=');
                    string key = Uri.UnescapeDataString(i < 0 ? part : part.Substring(0, i));
                    query[key] = i < 0 ? "" : Uri.UnescapeDataString(part.Substring(i + 1).Replace('+', ' '));
                }
                return query;
            }
        }
    }

    public class HttpReply
    {
        public int Status { get; set; } = 200;
        public string ContentType { get; set; } = "application/json";
        public byte[] Body { get; set; } = new byte[0];

        public static HttpReply Text(string text, string contentType = "application/json")
        {
            return new HttpReply { ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
        }
    }

    public sealed class LoopbackServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Dictionary<string, Func<HttpRequestData, HttpReply>> _routes =
            new Dictionary<string, Func<HttpRequestData, HttpReply>>(StringComparer.OrdinalIgnoreCase);

        private readonly List<HttpRequestData> _received = new List<HttpRequestData>();

        /// <summary>Every request so far, oldest first.</summary>
        public HttpRequestData[] Received
        {
            get
            {
                lock (_received)
                {
                    return _received.ToArray();
                }
            }
        }

        /// <summary>Listens on this port of 127.0.0.1; 0 takes a free one.</summary>
        public LoopbackServer(int port = 0)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Task.Run(AcceptLoop);
        }

        /// <summary>The address to use as the HTTP proxy.</summary>
        public Uri ProxyUri => new Uri("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/");

        /// <summary>Answers requests to this host and path ("" for every path of the host); an answer of null leaves the request to the host's handler.</summary>
        public void On(string host, string path, Func<HttpRequestData, HttpReply> answer)
        {
            lock (_routes)
            {
                _routes[host + path] = answer;
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    HttpRequestData req = ReadRequest(stream);
                    HttpReply reply;
                    lock (_received)
                    {
                        _received.Add(req);
                    }
                    Func<HttpRequestData, HttpReply> answer, hostAnswer;
                    lock (_routes)
                    {
                        _routes.TryGetValue(req.Url.Host + req.Url.AbsolutePath, out answer);
                        _routes.TryGetValue(req.Url.Host, out hostAnswer);
                    }
                    reply = answer?.Invoke(req) ?? hostAnswer?.Invoke(req) ?? new HttpReply { Status = 404 };
                    string head = $"HTTP/1.1 {reply.Status} {(HttpStatusCode)reply.Status}\r\nContent-Type: {reply.ContentType}\r\n" +
                        $"Content-Length: {reply.Body.Length}\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(reply.Body, 0, reply.Body.Length);
                }
                catch (Exception)
                {
                }
            }
        }

        private static HttpRequestData ReadRequest(Stream stream)
        {
            string line = ReadLine(stream);
            string[] parts = line.Split(' ');
            var req = new HttpRequestData { Method = parts[0] };
            string header;
            while ((header = ReadLine(stream)) != "")
            {
                int i = header.IndexOf(':');
                req.Headers[header.Substring(0, i).Trim()] = header.Substring(i + 1).Trim();
            }
            // A proxy request names the whole URL; a direct one only the path.
            req.Url = parts[1].StartsWith("http", StringComparison.OrdinalIgnoreCase)
                ? new Uri(parts[1])
                : new Uri("http://" + req.Headers["Host"] + parts[1]);
            if (req.Headers.TryGetValue("Content-Length", out string length))
            {
                byte[] body = new byte[int.Parse(length)];
                int read = 0;
                while (read < body.Length)
                {
                    int n = stream.Read(body, read, body.Length - read);
                    if (n <= 0) break;
                    read += n;
                }
                req.Body = body;
            }
            return req;
        }

        private static string ReadLine(Stream stream)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') sb.Append((char)b);
            }
            return sb.ToString();
        }
    }
}
