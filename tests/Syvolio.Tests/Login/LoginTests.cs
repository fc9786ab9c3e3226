using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelvaTra.LoginProxy;
using BelvaTra.NetService;
using Syvolio.MsgMgr.Login;
using Wup;
using Xunit;

namespace Syvolio.Tests.Login
{
    /// <summary>
    /// Sign-in through LoginImpl and LoginVM against the sign-in stand-in, in the client the
    /// fixture starts. LoginImpl.OnCallSuccess, which the stand-in calls back on success, touches
    /// WPF and cannot be compiled here: where a test needs what it does, it sets the uid or raises
    /// EventLoginSuccess the way that method does.
    /// </summary>
    [Collection("client")]
    public class LoginTests
    {
        [Fact]
        public async Task SignInGivesTokenAndLogoutRaisesEventLogoutAndStopsAutoLogin()
        {
            try { await LoginProxyService.Instance.LoginAsync(ClientFixture.Account, ClientFixture.Password); } catch { }
            LoginImpl.Instance.m_lUid = ClientFixture.Uid;

            var otp = LoginImpl.Instance.GetOTP();
            Assert.Equal(LoginProxyService.TokenType, otp.Key);
            Assert.NotEqual("", otp.Value);

            long loggedOut = -1;
            var unverified = new System.Collections.Concurrent.ConcurrentQueue<ZENTERIX.UserId>();
            Gateway.On((int)ZENTERIX.ENUM_CMD_ID.ECI_WS_UNVERIFY_TOKEN, b => { unverified.Enqueue(b.ByteToResp<ZENTERIX.WSUNVerifyReq>().tId); return null; });
            System.EventHandler<long> onLogout = (s, uid) => loggedOut = uid;
            LoginImpl.Instance.EventLogout += onLogout;
            try { LoginImpl.Instance.Logout(); }
            finally { LoginImpl.Instance.EventLogout -= onLogout; }

            Assert.Equal(ClientFixture.Uid, loggedOut);
            // The gateway is told to forget the token the user signed in with.
            Assert.True(Wait.Until(() => unverified.Any(u => (u.lUid, u.sToken) == (ClientFixture.Uid, otp.Value))));
            Assert.False(LoginImpl.Instance.IsLogined());
            Assert.Equal("", LoginImpl.Instance.GetOTP().Value);
            // The settings file as the next start reads it: no auto-login after a logout.
            Assert.False(new LoginVM().loginConfig.AutoLogin);
        }

        [Fact]
        public void WrongPasswordShowsFailureText()
        {
            LoginVM vm = LoginVM.Instance;
            vm.failDesc = "";

            Assert.True(Wait.Until(() =>
            {
                LoginProxyService.Instance.LoginAsync(ClientFixture.Account, "wrong").Wait();
                return vm.failDesc == LoginProxyService.PasswordError;
            }));
        }

        [Fact]
        public void RememberedAccountReadsBackAfterRestart()
        {
            _ = LoginVM.Instance;
            ClientFixture.LoginSucceeded(ClientFixture.Uid);

            var config = new LoginVM().loginConfig;
            Assert.Equal((ulong)ClientFixture.Uid, config.AutoLoginUid);
            Assert.Equal("account", config.LoginType);
            Assert.True(config.AutoLogin);
        }
    }

    public class AreaCodeTests
    {
        /// <summary>
        /// The converters (IValueConverter is WPF) cannot be loaded here; this splits each entry
        /// the way they do: the code before the first '#', the name after the last.
        /// </summary>
        [Fact]
        public void EveryEntrySplitsIntoPlusCodeAndName()
        {
            foreach (string entry in AreaCode.Data)
            {
                Assert.Matches(@"^\+[1-9][0-9]{0,3}$", entry.Substring(0, entry.IndexOf('#')));
                Assert.Matches(@"^\S+$", entry.Substring(entry.LastIndexOf('#') + 1));
            }
            Assert.Subset(new HashSet<string>(AreaCode.Data), new HashSet<string> { "+7# #Kazakstan", "+996# #Kyrgyzstan", "+1809# #DominicaRep.", "+1684# #SamoaEastern" });
        }
    }
}
