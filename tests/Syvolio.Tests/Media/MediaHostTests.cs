using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Base;
using Syvolio.IPC;
using Syvolio.IPC.Taf.MediaSdk;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.Media;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Xunit;

namespace Syvolio.Tests.Media
{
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

            Assert.True(Wait.Until(() => MyLiveInfo.Instance.sPushUri == RtmpServerProxy.LocalServerUrl));
            Assert.NotEqual("", MyLiveInfo.Instance.sPushKey);

            // Context and switch go back to back; each arrives as its own message.
            host.EnablePushStream(true);
            Assert.True(Wait.Until(() => MyLiveInfo.Instance.iStreamState == 1));
            host.Stop();
        }

        static void SignIn(string account, long uid)
        {
            LoginImpl.Instance.Logout();
            ClientFixture.SignIn(account, uid);
        }

        /// <summary>The room the live-room start call gives the anchor.</summary>
        static async Task<long> RoomOf(string account, long uid)
        {
            SignIn(account, uid);
            Assert.Equal("", await StreamFunc.updateLivingInfo("Room of " + uid, 3, 1033, 1));
            return ((LiveRoomView)(await StreamFunc.GetLiveRoomInfo()).rsp).id;
        }

        /// <summary>
        /// Anchors signing in one after the other once the helper is ready: the user info the
        /// helper gets carries the anchor's own room, never the one before it. The test is the
        /// helper's end of the pipe.
        /// </summary>
        [Fact]
        public async Task EachSignedInAnchorGivesTheHelperItsOwnRoom()
        {
            long roomA = await RoomOf(ClientFixture.Account, ClientFixture.Uid);
            long roomB = await RoomOf(ClientFixture.SecondAccount, ClientFixture.SecondUid);
            Assert.NotEqual(roomA, roomB);
            string pipeName = "host" + Guid.NewGuid().ToString("N").Substring(0, 12);
            MediaHost.Instance.Serve(pipeName);
            var helper = new JsonPipeClient();
            var got = new ConcurrentQueue<PipeProtocal.Ptil_ExeSetUserInfo>();
            bool connected = false;
            helper.EventConnected += (s, e) => connected = true;
            helper.EventBusiness += (s, bytes) =>
            {
                var msg = JsonSerializer.Deserialize<PipeProtocal.Protocol_ProxyMsg>(Encoding.UTF8.GetString(bytes).Trim('\0'));
                if (msg.sUri == PipeProtocal.kExe_SetUserInfo)
                {
                    got.Enqueue(JsonSerializer.Deserialize<PipeProtocal.Ptil_ExeSetUserInfo>(msg.objData.ToString()));
                }
            };
            helper.Connect(pipeName);
            Assert.True(Wait.Until(() => connected));
            LoginImpl.Instance.Logout();
            var ready = new PipeProtocal.Prtl_ProxyPushUri { iResult = 1, sPushUri = "rtmp://helper.example/live", sPushKey = "k1" };
            helper.Send(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new PipeProtocal.Protocol_ProxyMsg { sUri = PipeProtocal.kProxy_PushUri, objData = ready })));
            Assert.True(Wait.Until(() => MyLiveInfo.Instance.sPushKey == "k1"));

            foreach (var (account, uid, room) in new[] { (ClientFixture.Account, ClientFixture.Uid, roomA), (ClientFixture.SecondAccount, ClientFixture.SecondUid, roomB) })
            {
                SignIn(account, uid);
                ClientFixture.LoginSucceeded(uid);

                Assert.True(Wait.Until(() => got.Any(u => u.lUid == uid)));
                Assert.All(got, u => Assert.Equal((uid, room), (u.lUid, u.lRoomId)));
                Assert.All(got, u => Assert.Equal(LoginImpl.Instance.GetOTP().Value, u.sToken));
                while (got.TryDequeue(out _)) { }
            }
            helper.close();
        }
    }
}
