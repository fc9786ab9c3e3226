// The HTTP stand-in as a program, started before the client:
//   LoopbackHttp [port] [update folder]
// It listens on 127.0.0.1 (port 8899 when none is given), answers as PlatformHosts with the data
// file beside it, serves update packages from the update folder, keeps uploaded logs in
// "uploaded-logs" under the current folder and writes each report as a line.
using System;
using System.IO;
using System.Threading;

namespace LoopbackHttp
{
    public static class Program
    {
        public const int DefaultPort = 8899;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            string updateFolder = args.Length > 1 ? Path.GetFullPath(args[1]) : null;
            using (var server = new LoopbackServer(port))
            {
                new PlatformHosts(Path.Combine(AppContext.BaseDirectory, "ApiData.json"), updateFolder,
                    Path.GetFullPath("uploaded-logs"), Console.Out).Register(server);
                Console.WriteLine("Serving the *.example hosts. Set http_proxy=" + server.ProxyUri + " for the client.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
