using System;
using Base;
using Syvolio.IPC.Taf.MediaSdk;
using Syvolio.Media;
using Syvolio.MsgMgr.Info;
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
    }
}
