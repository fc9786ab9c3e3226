extern alias updater;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using updater::Syvolio.UpdatePlugin;
using Xunit;

namespace Syvolio.Tests.Update
{
    /// <summary>
    /// The steps UpdateFlow.Start takes for a 7z package. Start itself cannot run here: its result
    /// reporter reads the Windows account (WindowsIdentity) first.
    /// </summary>
    [Collection("client")]
    public class UpdateHelperTests
    {
        // A 7z package holding SyvolioPC.exe ("client 5.1") and lang/en.txt ("en 5.1").
        const string Package = "N3q8ryccAASJJyI+kwAAAAAAAAAhAAAAAAAAADPHNSkBAA9jbGllbnQgNS4xZW4gNS4xAAAAgTMHrg/PObAMB8hDf0Gx+v3i+3npbT0RffnEJ09mZm2Yw6d5jtMBpy75dqx6aRxD8u2cncnoGqhR/CAt1EYk3TUeBpfNenfz1vcM5/ggRpSC8OZfoMITM9AIGzdj6A1ftO5m8t4/o2a4SOwQd3tcstNJ+UdXwBcwPgAAAAAXBhQBCX8ABwsBAAEjAwEBBV0AEAAADICiCgGNFcYXAAA=";
        const string PackageMd5 = "629a9a46ba37870e9181aba477729eb3";

        static string NewFolder()
        {
            string dir = Path.Combine(ClientFixture.Home, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Contents of the files below root, outside skip, whose path ends with name: the copy builds
        // its target paths with '\', which only Windows reads as folders.
        static string[] ContentsOf(string root, string skip, string name)
        {
            return Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                .Where(f => !f.StartsWith(skip) && f.EndsWith(name))
                .Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void PackageIsDownloadedCheckedUnpackedAndCopiedOverTheClient()
        {
            // The update server stand-in serves the packages in its folder.
            Directory.CreateDirectory(ClientFixture.Updates);
            File.WriteAllBytes(Path.Combine(ClientFixture.Updates, "pc_5.1.7z"), Convert.FromBase64String(Package));
            string root = NewFolder();
            string client = Path.Combine(root, "client");
            Directory.CreateDirectory(client);
            File.WriteAllText(Path.Combine(client, "SyvolioPC.exe"), "client 5.0");
            string cache = Path.Combine(root, "pc_5.1.7z");
            string unpacked = Path.Combine(root, "unpacked");
            var helper = new UpdateHelper();
            long got = 0, total = -1;
            double percent = 0;
            helper.DownloadProgressChangedEventHandler += (cur, max) => { got = cur; total = max; };
            helper.UncompressProgressChangedEventHandler += done => percent = done;

            Assert.Equal(UpdateHelper.ErrorType.NO_ERROR, helper.DownloadFile("http://update.example/pc_5.1.7z", cache));
            Assert.Equal(total, got);
            // The server may give the MD5 in capitals; the cached package still counts as this one.
            Assert.False(helper.IsNeedDownloadFile(cache, PackageMd5.ToUpperInvariant()));
            Assert.Equal(UpdateHelper.ErrorType.NO_ERROR, helper.UncompressFile(cache, unpacked));
            Assert.Equal(100, percent);
            Assert.True(helper.CopyDirectory(unpacked, client));

            Assert.Contains("client 5.1", ContentsOf(root, unpacked, "SyvolioPC.exe"));
            Assert.Contains("en 5.1", ContentsOf(root, unpacked, "en.txt"));
        }

        [Fact]
        public void WrongMd5OrMissingPackageIsNotTakenAsDownloaded()
        {
            string root = NewFolder();
            string cache = Path.Combine(root, "pc_5.1.7z");
            File.WriteAllBytes(cache, Convert.FromBase64String(Package));
            var helper = new UpdateHelper();

            Assert.True(helper.IsNeedDownloadFile(cache, "0123456789abcdef0123456789abcdef"));
            Assert.Equal(UpdateHelper.ErrorType.FAILED_DOWNLOAD_EXCEPTION, helper.DownloadFile("http://update.example/none.7z", Path.Combine(root, "none.7z")));
        }

        [Fact]
        public void ProcessesRunningFromTheClientFolderAreKilledPastOnesWhoseModuleCannotBeRead()
        {
            // The system's own processes come first in the list; their main module cannot be read here.
            string client = NewFolder();
            string exe = Path.Combine(client, "sleep");
            File.Copy("/bin/sleep", exe);
            using var running = Process.Start(exe, "60");
            try
            {
                new UpdateHelper().KillAllProcess(client);

                Assert.True(running.WaitForExit(5000));
            }
            finally
            {
                if (!running.HasExited) running.Kill();
            }
        }
    }
}
