using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using BelvaTra.LoginProxy;
using LoopbackHttp;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Login;
using Xunit;

namespace Syvolio.Tests
{
    /// <summary>
    /// The client as the program starts it (MsgServer.DoStart), once per run, against the
    /// stand-ins: app data in a temporary folder, HTTP through the loopback server answering as
    /// the platform's hosts (update packages from Updates, uploaded logs in Uploads), accounts
    /// of the sign-in stand-in from a file.
    /// </summary>
    public sealed class ClientFixture
    {
        public const string Account = "0086555000";
        public const string Password = "secret";
        public const long Uid = 4200042;

        public static LoopbackServer Http { get; }
        public static string Home { get; }
        public static string Updates => Path.Combine(Home, "updates");
        public static string Uploads => Path.Combine(Home, "uploads");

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
            new PlatformHosts(Path.Combine(AppContext.BaseDirectory, "ApiData.json"), Updates, Uploads, TextWriter.Null).Register(Http);
            HttpClient.DefaultProxy = new WebProxy(Http.ProxyUri);

            MsgServer.Instance.DoStart();
            // The start's background part ends with the launch guid from the gateway.
            Wait.Until(() => MsgServer.Instance.m_sExeGuid.Length > 0);
            // The main frame's panel, as MainFrameLayout takes it when the main window opens.
            _ = PanelLayoutVM.Instance;
        }

        public ClientFixture()
        {
        }

        /// <summary>
        /// Signed in through the sign-in stand-in, with the uid set as LoginImpl.OnCallSuccess
        /// (which names WPF and cannot be compiled here) sets it.
        /// </summary>
        public static void SignIn(string account = Account, long uid = Uid)
        {
            try { LoginProxyService.Instance.LoginAsync(account, Password).Wait(); } catch { }
            LoginImpl.Instance.m_lUid = uid;
        }

        /// <summary>As LoginImpl.OnCallSuccess raises it.</summary>
        public static void LoginSucceeded(long uid)
        {
            var success = (MulticastDelegate)typeof(LoginImpl)
                .GetField(nameof(LoginImpl.EventLoginSuccess), BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(LoginImpl.Instance);
            success.DynamicInvoke(LoginImpl.Instance, new KeyValuePair<string, long>("account", uid));
        }

        /// <summary>As PanelLayoutVM raises it once the room info after sign-in has answered.</summary>
        public static void RoomInfoUpdated(bool isAnchor)
        {
            var update = (MulticastDelegate)typeof(PanelLayoutVM)
                .GetField(nameof(PanelLayoutVM.EventLoginRoomInfoUpdate), BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(PanelLayoutVM.Instance);
            update.DynamicInvoke(PanelLayoutVM.Instance, isAnchor);
        }

        /// <summary>
        /// Answers the next request to this path of the API host with the server's envelope, for a
        /// branch the stand-in does not give (a refusal, a field it does not send). Later requests
        /// go to the stand-in.
        /// </summary>
        public static void AnswerOnce(string path, int code, object result)
        {
            int answered = 0;
            Http.On(new Uri(Syvolio.MsgMgr.HttpRequest.HttpHelper.Instance.sHost).Host, path,
                r => Interlocked.Exchange(ref answered, 1) == 1 ? null : PlatformHosts.Envelope(r, code, result));
        }
    }

    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<ClientFixture>
    {
    }
}
