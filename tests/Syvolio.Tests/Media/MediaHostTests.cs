/*
 * Tests MediaHost, the main program's end of the media helper pipe. The first test runs a
 * MediaWrapper helper in-process and checks that the push address, key and stream state it reports
 * land in MyLiveInfo. The second test plays the helper itself with a JsonPipeClient and signs in
 * new anchors one after another, taking each live through PanelLayoutVM.preToLive. It checks that
 * each anchor's SetUserInfo, with its own room, reaches the helper before the enable-push message.
 * It also checks that signing in again sends that room at sign-in.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Base;
using BelvaTra.LoginProxy;
using Syvolio.IPC;
using Syvolio.IPC.Taf.MediaSdk;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.Media;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Xunit;

namespace Syvolio.Tests.Media
{
    /// <summary>
    /// The "client" collection keeps these tests from running in parallel with others that use the
    /// same singleton login and live state.
    /// </summary>
    [Collection("client")]
    public class MediaHostTests
    {
        [Fact]
        public void HostKeepsThePushAddressAndStreamStateTheHelperReports()
        {
            string pipeName = "host" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var host = new MediaHost();
            host.Serve(pipeName);

            new MediaWrapper().InitAsync(new MediaProcessLaunchArgs
            {
                pipeName = pipeName, hostProcessId = Environment.ProcessId, appId = 8000, envType = 2, sUa = "test&1.0.0"
            });

            // The helper reports its push address after init, and seeing LocalServerUrl in
            // MyLiveInfo shows that the host stored the report.
            Assert.True(Wait.Until(() => MyLiveInfo.Instance.sPushUri == RtmpServerProxy.LocalServerUrl));
            Assert.NotEqual("", MyLiveInfo.Instance.sPushKey);

            // Context and switch go back to back; each arrives as its own message.
            host.EnablePushStream(true);
            Assert.True(Wait.Until(() => MyLiveInfo.Instance.iStreamState == 1));
            host.Stop();
        }

        /// <summary>
        /// Logging out first means every sign-in starts from the signed-out state; ClientFixture
        /// then signs in and completes the login.
        /// </summary>
        static void SignIn(string account, long uid)
        {
            LoginImpl.Instance.Logout();
            ClientFixture.SignIn(account, uid);
            ClientFixture.LoginSucceeded(uid);
        }

        /// <summary>An account of the sign-in stand-in whose uid has no room yet.</summary>
        static (string account, long uid) NewAnchor()
        {
            // The uid is random in 5000000 to 5999999, so a fresh account is unlikely to clash
            // with one from an earlier run.
            long uid = 5000000 + Random.Shared.Next(1000000);
            // Appends one "account password uid" line to the accounts file named by the
            // environment variable; for example, uid 5123456 gives account a5123456.
            File.AppendAllText(Environment.GetEnvironmentVariable(LoginProxyService.AccountsVariable), $"a{uid} {ClientFixture.Password} {uid}\n");
            return ("a" + uid, uid);
        }

        /// <summary>
        /// New anchors one after the other, the helper ready: signed in with no room yet, each
        /// going live from the setup dialog gives the helper its new room before the push is
        /// switched on; signed in again, the anchor gets its room at sign-in. The test is the
        /// helper's end of the pipe.
        /// </summary>
        [Fact]
        public void EachAnchorGivesTheHelperItsOwnRoom()
        {
            string pipeName = "host" + Guid.NewGuid().ToString("N").Substring(0, 12);
            MediaHost.Instance.Serve(pipeName);
            var helper = new JsonPipeClient();
            var got = new ConcurrentQueue<PipeProtocal.Protocol_ProxyMsg>();
            bool connected = false;
            helper.EventConnected += (s, e) => connected = true;
            // Trailing NUL characters are trimmed before the JSON is parsed.
            helper.EventBusiness += (s, bytes) => got.Enqueue(JsonSerializer.Deserialize<PipeProtocal.Protocol_ProxyMsg>(Encoding.UTF8.GetString(bytes).Trim('\0')));
            (long uid, long room, string token)[] UserInfos() => got.Where(m => m.sUri == PipeProtocal.kExe_SetUserInfo)
                .Select(m => JsonSerializer.Deserialize<PipeProtocal.Ptil_ExeSetUserInfo>(m.objData.ToString()))
                .Select(u => (u.lUid, u.lRoomId, u.sToken)).ToArray();
            helper.Connect(pipeName);
            Assert.True(Wait.Until(() => connected));
            // The session is signed out before the ready report, so no user info is due yet.
            LoginImpl.Instance.Logout();
            var ready = new PipeProtocal.Prtl_ProxyPushUri { iResult = 1, sPushUri = "rtmp://helper.example/live", sPushKey = "k1" };
            // Plays the helper reporting a successful init; the host must record key k1 before any
            // anchor signs in.
            helper.Send(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new PipeProtocal.Protocol_ProxyMsg { sUri = PipeProtocal.kProxy_PushUri, objData = ready })));
            Assert.True(Wait.Until(() => MyLiveInfo.Instance.sPushKey == "k1"));

            var anchors = new[] { NewAnchor(), NewAnchor() };
            var rooms = new List<long>();
            foreach (var (account, uid) in anchors)
            {
                SignIn(account, uid);
                // With no room yet, the sign-in sends room 0 together with the current one-time
                // token.
                Assert.True(Wait.Until(() => UserInfos().Contains((uid, 0L, LoginImpl.Instance.GetOTP().Value))));
                // Cleared so the checks below see only what going live sends.
                got.Clear();
                MyLiveInfo info = MyLiveInfo.Instance;
                (info.bIsLiving, info.sRoomTitle, info.roomType, info.iLivingLcid) = (false, "First live", 3, 1033);
                ObsManager.Instance.StartObs();

                Assert.True(PanelLayoutVM.Instance.preToLive());

                // preToLive has set the room id by now.
                rooms.Add(info.lRoomId);
                Assert.True(Wait.Until(() => got.Any(m => m.sUri == PipeProtocal.kExe_SetEnablePushStream)));
                // Exactly one user info has arrived since the clear, and it carries the room
                // preToLive just set.
                Assert.Equal(new[] { (uid, info.lRoomId, LoginImpl.Instance.GetOTP().Value) }, UserInfos());
                List<string> sent = got.Select(m => m.sUri).ToList();
                // The user info must reach the helper before the push is switched on.
                Assert.True(sent.IndexOf(PipeProtocal.kExe_SetUserInfo) < sent.IndexOf(PipeProtocal.kExe_SetEnablePushStream));
            }
            Assert.NotEqual(0, rooms[0]);
            // Each anchor got a room of its own, and it is not zero.
            Assert.NotEqual(rooms[0], rooms[1]);

            got.Clear();
            SignIn(anchors[0].account, anchors[0].uid);
            var signedIn = (anchors[0].uid, rooms[0], LoginImpl.Instance.GetOTP().Value);
            Assert.True(Wait.Until(() => UserInfos().Contains(signedIn)));
            // Every user info sent since this sign-in carries the first anchor's room, never 0.
            Assert.All(UserInfos(), u => Assert.Equal(signedIn, u));
            helper.close();
        }
    }
}
