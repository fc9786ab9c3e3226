using System;
using System.IO;
using System.Net;
using System.Net.Http;
using BelvaTra.LoginProxy;
using LoopbackHttp;
using Syvolio.MsgMgr;
using Xunit;

namespace Syvolio.Tests
{
    /// <summary>
    /// The client as the program starts it (MsgServer.DoStart), once per run, against the
    /// stand-ins: app data in a temporary folder, HTTP through the loopback server, accounts of
    /// the sign-in stand-in from a file.
    /// </summary>
    public sealed class ClientFixture
    {
        public const string Account = "0086555000";
        public const string Password = "secret";
        public const long Uid = 4200042;

        public static LoopbackServer Http { get; }
        public static string Home { get; }

        static ClientFixture()
        {
            Home = Path.Combine(Path.GetTempPath(), "syvolio-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            Environment.SetEnvironmentVariable("Temp", Home);
            string accounts = Path.Combine(Home, "accounts.txt");
            File.WriteAllText(accounts, $"{Account} {Password} {Uid}\n");
            Environment.SetEnvironmentVariable(LoginProxyService.AccountsVariable, accounts);
            Http = new LoopbackServer();
            HttpClient.DefaultProxy = new WebProxy(Http.ProxyUri);

            MsgServer.Instance.DoStart();
            // The start's background part ends with the launch guid from the gateway.
            Wait.Until(() => MsgServer.Instance.m_sExeGuid.Length > 0);
        }

        public ClientFixture()
        {
        }
    }

    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<ClientFixture>
    {
    }
}
