/*
 * Tests MediaWrapper, the helper's end of the media pipe, through a Host that serves a
 * JsonPipeServer, starts the helper in-process and queues every JSON message the helper sends.
 * Host.Start returns the helper's first report, its push address. Tests then send commands with
 * Host.Send and read the replies in arrival order with Host.Next, which fails if the next message
 * has a different uri. The cases are a successful init, an init failure reported once a late pipe
 * comes up, user info, and enabling push followed by a query.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Text.Json;
using System.Threading;
using Base;
using Syvolio.IPC;
using Syvolio.IPC.Taf.MediaSdk;
using Syvolio.Media;
using Xunit;

namespace Syvolio.Tests.Media
{
    public class MediaWrapperTests
    {
        /// <summary>
        /// The main program's end of the media pipe: serves it with JsonPipeServer, starts the
        /// helper's MediaWrapper with launch args and keeps each JSON message it reports. Closing
        /// the pipe sends the helper to App.ExitApp, whose WPF type cannot load here; MediaWrapper
        /// catches that.
        /// </summary>
        class Host
        {
            public readonly JsonPipeServer Server = new JsonPipeServer();
            /// <summary>
            /// EventBusiness fills this queue on pipe threads and Next drains it on the test
            /// thread.
            /// </summary>
            readonly ConcurrentQueue<PipeProtocal.Protocol_ProxyMsg> m_got = new ConcurrentQueue<PipeProtocal.Protocol_ProxyMsg>();

            public Host()
            {
                // Each payload is a Protocol_ProxyMsg in UTF-8 JSON, and trailing NULs are removed
                // before parsing.
                Server.EventBusiness += (s, bytes) =>
                    m_got.Enqueue(JsonSerializer.Deserialize<PipeProtocal.Protocol_ProxyMsg>(Encoding.UTF8.GetString(bytes).Trim('\0')));
            }

            /// <summary>Serves the pipe, then starts the helper; or, serving late, the other way round.</summary>
            public PipeProtocal.Prtl_ProxyPushUri Start(int appId = 1005, bool bServeLate = false)
            {
                string pipeName = "media" + Guid.NewGuid().ToString("N").Substring(0, 12);
                // Normally the pipe is served before the helper starts.
                if (!bServeLate)
                {
                    Server.CreatePipe(pipeName);
                }
                new MediaWrapper().InitAsync(new MediaProcessLaunchArgs
                {
                    pipeName = pipeName,
                    hostProcessId = Environment.ProcessId,
                    appId = appId,
                    envType = 2,
                    sUa = "test&1.0.0",
                });
                if (bServeLate)
                {
                    // The 300 ms pause lets the helper start and run its init before the pipe
                    // exists.
                    Thread.Sleep(300);
                    Server.CreatePipe(pipeName);
                }
                // The first message must be the push-uri report; Next fails on any other uri.
                PipeProtocal.Prtl_ProxyPushUri pushUri = Next<PipeProtocal.Prtl_ProxyPushUri>(PipeProtocal.kProxy_PushUri);
                // Also waiting for the write side means Send can be used as soon as Start returns.
                Assert.True(Wait.Until(() => Server.bWriteConnected));
                return pushUri;
            }

            public void Send(string sUri, object data)
            {
                var msg = new PipeProtocal.Protocol_ProxyMsg { sUri = sUri, objData = data };
                Server.Send(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(msg)));
            }

            public T Next<T>(string sUri)
            {
                PipeProtocal.Protocol_ProxyMsg msg = null;
                // Takes the oldest queued message, polling until one arrives; its objData is then
                // read back as text and parsed as T.
                Assert.True(Wait.Until(() => m_got.TryDequeue(out msg)), "no " + sUri);
                Assert.Equal(sUri, msg.sUri);
                return JsonSerializer.Deserialize<T>(msg.objData.ToString());
            }
        }

        [Fact]
        public void InitReportsStandInPushUrlAndKeyToHost()
        {
            var host = new Host();

            PipeProtocal.Prtl_ProxyPushUri pushUri = host.Start();

            // An iResult of 1 marks a successful init.
            Assert.Equal(1, pushUri.iResult);
            Assert.Equal(RtmpServerProxy.LocalServerUrl, pushUri.sPushUri);
            Assert.NotEmpty(pushUri.sPushKey);
            host.Server.ClosePipe();
        }

        [Fact]
        public void InitFailureBeforeThePipeIsUpIsReportedOnceItIs()
        {
            var host = new Host();

            // With appId 0 the init is expected to fail, and the pipe comes up only after the
            // helper has started.
            PipeProtocal.Prtl_ProxyPushUri pushUri = host.Start(appId: 0, bServeLate: true);

            // The failure still arrives as the first message once the pipe is up, with result 0
            // and an empty push address.
            Assert.Equal(0, pushUri.iResult);
            Assert.Equal("", pushUri.sPushUri);
            host.Server.ClosePipe();
        }

        [Fact]
        public void SetUserInfoIsAnsweredWithResult()
        {
            var host = new Host();
            host.Start();

            host.Send(PipeProtocal.kExe_SetUserInfo, new PipeProtocal.Ptil_ExeSetUserInfo { lUid = 12, lRoomId = 345, sToken = "tok", sAppParam = "p" });

            // The reply comes back under kProxy_SetUserInfo, not under the uri it was sent with.
            Assert.True(host.Next<PipeProtocal.Prtl_ProxyUserInfoBack>(PipeProtocal.kProxy_SetUserInfo).bResult);
            host.Server.ClosePipe();
        }

        [Fact]
        public void EnablingPushReportsStreamStateAndQueryAnswersTheFlag()
        {
            var host = new Host();
            host.Start();

            host.Send(PipeProtocal.kExe_SetEnablePushStream, new PipeProtocal.Ptil_ExeEnablePushStream { bEnable = true });

            // The state is also the sign that the switch was taken, so the host sends the query
            // only after it.
            Assert.Equal(1, host.Next<PipeProtocal.Pts_ProxySetCallBackData>(PipeProtocal.kProxy_StateCallBack).iUri);
            host.Send(PipeProtocal.kExe_GetEnablePushStream, new object());
            // The answer to the query comes back under the same uri as the query.
            Assert.True(host.Next<PipeProtocal.Ptil_ExeEnablePushStream>(PipeProtocal.kExe_GetEnablePushStream).bEnable);
            host.Server.ClosePipe();
        }
    }
}
