/*
 * Checks that launch arguments built by WebViewProcess.NewLaunchArgs survive the JCE string form
 * the helper reads. They must keep the guid, this process id, the parent window and the size.
 * Default arguments, or ones with only a guid, must not be valid.
 */
using System;
using BelvaTra.WebViewCtrl;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Jce;
using Xunit;

namespace Syvolio.Tests.WebView
{
    public class LaunchArgsTests
    {
        [Fact]
        public void HostControlLaunchArgsDecodeValidInTheHelperAndEmptyOnesDoNot()
        {
            var launchArgs = WebViewProcess.NewLaunchArgs(new IntPtr(0x5A0C), 800, 600);

            // The helper reads its first argument this way.
            var decoded = JceSerializer.FromString<LaunchArgs>(JceSerializer.ToString(launchArgs));
            Assert.True(decoded.IsValid);
            Assert.Equal((launchArgs.LaunchGuid, Environment.ProcessId), (decoded.LaunchGuid, decoded.MainProcessId));
            Assert.Equal((0x5A0C, 800, 600), (decoded.ParentWindow.ToInt32(), decoded.Width, decoded.Height));

            // Default arguments stay invalid after the same string round trip.
            Assert.False(JceSerializer.FromString<LaunchArgs>(JceSerializer.ToString(new LaunchArgs())).IsValid);
            Assert.False(new LaunchArgs { LaunchGuid = launchArgs.LaunchGuid }.IsValid);
        }
    }
}
