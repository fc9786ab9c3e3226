extern alias update;
using System;
using System.IO;
using BelvaTra.NetService;
using Syvolio.MsgMgr;
using update::Syvolio.Update;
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
            Environment.SetEnvironmentVariable(Upgrade.DataVariable, data);

            File.WriteAllLines(data, new[] { "version " + newer, "url http://update.example/pc.7z", "md5 00ff", "type 5", "desc Faster start" });
            MainUP.Instance.ShowUpdate(false);
            Assert.True(Wait.Until(() => MainUP.Instance.sTargetVersion == newer));
            Assert.Equal(3, MainUP.Instance.iUpdateType);
            Assert.True(MainUP.Instance.bExistUPInfo);

            File.WriteAllLines(data, new[] { "version " + current, "url http://update.example/pc.7z", "md5 00ff", "type 5", "desc Faster start" });
            MainUP.Instance.ShowUpdate(false);
            Assert.True(Wait.Until(() => MainUP.Instance.sTargetVersion == current));
            Assert.Equal(0, MainUP.Instance.iUpdateType);
        }
    }
}
