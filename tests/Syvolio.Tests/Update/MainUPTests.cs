/*
 * Tests the updater's MainUP against an upgrade description file and the in-process gateway. The
 * first test writes version files and checks that a minor version above the running one is taken
 * as an update of type 3, while the same version gives type 0. The second test clears the cached
 * update info and answers the upgrade proxy call once with an offer that has no description. It
 * then checks that ExecUpdate reports result -1 instead of starting the updater.
 */
extern alias update;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BelvaTra.NetService;
using Syvolio.MsgMgr;
using update::Syvolio.Update;
using update::Syvolio.Update.ViewModel;
using Wup;
using Xunit;

namespace Syvolio.Tests.Update
{
    [Collection("client")]
    public class MainUPTests
    {
        [Fact]
        public void UpdateCheckTakesNewerVersionAsUpdateAndSameVersionAsNoUpdate()
        {
            string current = MsgServer.Instance.m_sAppVersion;
            Version v = Version.Parse(current);
            string newer = new Version(v.Major, v.Minor + 1, 0, 0).ToString();
            string data = Path.Combine(ClientFixture.Home, "upgrade.txt");
            // Points Upgrade at this test's own file, which ShowUpdate reads.
            Environment.SetEnvironmentVariable(Upgrade.DataVariable, data);

            File.WriteAllLines(data, new[] { "version " + newer, "url http://update.example/pc.7z", "md5 00ff", "type 5", "desc Faster start" });
            MainUP.Instance.ShowUpdate(false);
            Assert.True(Wait.Until(() => MainUP.Instance.sTargetVersion == newer));
            // The stored type is 3 even though the file lists type 5.
            Assert.Equal(3, MainUP.Instance.iUpdateType);
            Assert.True(MainUP.Instance.bExistUPInfo);

            File.WriteAllLines(data, new[] { "version " + current, "url http://update.example/pc.7z", "md5 00ff", "type 5", "desc Faster start" });
            MainUP.Instance.ShowUpdate(false);
            Assert.True(Wait.Until(() => MainUP.Instance.sTargetVersion == current));
            // The same version as the running one gives type 0.
            Assert.Equal(0, MainUP.Instance.iUpdateType);
        }

        [Fact]
        public void UpdateAskedForWithNoDescriptionInTheReplyStartsNoUpdater()
        {
            // Nothing checked yet, and the update window showing a newer version.
            typeof(MainUP).GetField("_updateInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(MainUP.Instance, null);
            UpdateViewModel.Instance.UpdateVersion = "99.0.0.0";
            var answered = new ManualResetEventSlim();
            // Once, an offer with no description, which the client takes as "no update".
            Gateway.On("nimoui", "httpProxy", r =>
            {
                // Answers only the first call whose proxy name is upgrade and returns null for all
                // others.
                if (answered.IsSet || r.Get<update::Syvolio.HttpProxyReq>(WupHelper.RequestName)?.sProxyName != "upgrade") return null;
                answered.Set();
                string result = "{\"operationCode\":2,\"versionName\":\"99.0.0.0\",\"homePageUrl\":\"http://update.example/pc.7z\"}";
                return new update::Syvolio.HttpProxyRsp { sRsp = System.Text.Json.JsonSerializer.Serialize(new { code = 200, data = new { result } }) };
            });
            // Only HTTP requests made after this point are searched for the report.
            int since = ClientFixture.Http.Received.Length;

            MainUP.Instance.ExecUpdate();

            Assert.True(answered.Wait(5000));
            // Reported as asked for with no update to take (result -1) instead of starting the updater.
            Assert.True(Wait.Until(() => ClientFixture.Http.Received.Skip(since)
                .Any(r => r.Query.GetValueOrDefault("eid") == "usr/show/update" && r.Query.GetValueOrDefault("result") == "-1")));
        }
    }
}
