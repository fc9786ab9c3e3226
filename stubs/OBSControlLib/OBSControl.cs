// Stand-in for OBS, the host program the client streams with (obs64, driven through
// OBSControlLib). No OBS runs here: this is an OBS in process that starts and exits, keeps its
// sources, streams to the push address it is given and posts its messages to the client as JSON
// text {"sUri": ..., "objData": {...}}. An RTSP phone source is a real listener on a local port:
// a phone (any TCP client) connecting or leaving is posted as "Server_SourceRTSPConnect" with
// iConnect 1 or 0.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;

namespace OBSControlLib
{
    public class OBSControl
    {
        public static OBSControl Instance { get; } = new OBSControl();

        /// <summary>A message OBS posts to the client's window, as JSON text.</summary>
        public event Action<string> MessagePosted;

        public event Action Exited;

        private readonly object _lock = new object();
        private readonly List<string> _sources = new List<string>();
        private readonly List<TcpListener> _listeners = new List<TcpListener>();

        public bool IsRunning { get; private set; }

        /// <summary>The push address while streaming, else "".</summary>
        public string StreamUrl { get; private set; } = "";

        public string[] Sources
        {
            get { lock (_lock) { return _sources.ToArray(); } }
        }

        /// <summary>Starts OBS; true when it runs (also when it already ran).</summary>
        public bool Start()
        {
            lock (_lock)
            {
                IsRunning = true;
            }
            return true;
        }

        /// <summary>OBS quits: its stream and sources go with it.</summary>
        public void Exit()
        {
            lock (_lock)
            {
                if (!IsRunning)
                {
                    return;
                }
                IsRunning = false;
                StreamUrl = "";
                _sources.Clear();
                _listeners.ForEach(l => l.Stop());
                _listeners.Clear();
            }
            Exited?.Invoke();
        }

        /// <summary>Adds a source a phone pushes RTSP into; its URL, or "" when OBS is not running.</summary>
        public string AddRtspSource()
        {
            TcpListener listener = new TcpListener(IPAddress.Any, 0);
            string url;
            lock (_lock)
            {
                if (!IsRunning)
                {
                    return "";
                }
                listener.Start();
                _listeners.Add(listener);
                url = string.Format("rtsp://{0}:{1}/phone{2}", LocalAddress(), ((IPEndPoint)listener.LocalEndpoint).Port, _sources.Count + 1);
                _sources.Add(url);
            }
            _ = ServeAsync(listener);
            return url;
        }

        /// <summary>Adds a source that plays the stream a phone pushes to url with key.</summary>
        public bool AddMediaSource(string url, string key)
        {
            lock (_lock)
            {
                if (!IsRunning || string.IsNullOrEmpty(url))
                {
                    return false;
                }
                _sources.Add(string.IsNullOrEmpty(key) ? url : url + "/" + key);
                return true;
            }
        }

        /// <summary>Streams the scene to url with key; false when OBS is not running or no address is given.</summary>
        public bool StartStreaming(string url, string key)
        {
            lock (_lock)
            {
                if (!IsRunning || string.IsNullOrEmpty(url))
                {
                    return false;
                }
                StreamUrl = string.IsNullOrEmpty(key) ? url : url.TrimEnd('/') + "/" + key;
                return true;
            }
        }

        private async Task ServeAsync(TcpListener listener)
        {
            while (true)
            {
                TcpClient phone;
                try
                {
                    phone = await listener.AcceptTcpClientAsync();
                }
                catch
                {
                    return;
                }
                Post("Server_SourceRTSPConnect", new { iConnect = 1 });
                _ = Task.Run(async () =>
                {
                    using (phone)
                    {
                        byte[] buffer = new byte[4096];
                        try
                        {
                            while (await phone.GetStream().ReadAsync(buffer, 0, buffer.Length) > 0)
                            {
                            }
                        }
                        catch
                        {
                        }
                    }
                    Post("Server_SourceRTSPConnect", new { iConnect = 0 });
                });
            }
        }

        private void Post(string uri, object data)
        {
            MessagePosted?.Invoke(JsonSerializer.Serialize(new { sUri = uri, objData = data }));
        }

        private static string LocalAddress()
        {
            try
            {
                IPAddress address = Dns.GetHostAddresses(Dns.GetHostName())
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                if (address != null)
                {
                    return address.ToString();
                }
            }
            catch
            {
            }
            return IPAddress.Loopback.ToString();
        }
    }
}
