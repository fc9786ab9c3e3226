// Stand-in for the maker's machine-info kit: names and metrics of this machine, and the test
// environment flag the network client was started with.
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace BelvaTra.Kit
{
    public static class LocalMachine
    {
        public static string GetOSVerString()
        {
            return Environment.OSVersion.VersionString;
        }

        public static string GetDeviceNameString()
        {
            return Environment.MachineName;
        }

        public static string GetCpuNameString()
        {
            return Wmi("Win32_Processor", "Name")
                ?? (File.Exists("/proc/cpuinfo")
                    ? File.ReadLines("/proc/cpuinfo").Where(l => l.StartsWith("model name")).Select(l => l.Substring(l.IndexOf(':') + 1).Trim()).FirstOrDefault() ?? ""
                    : "");
        }

        public static string GetVideoControllerNameString()
        {
            return Wmi("Win32_VideoController", "Name") ?? "";
        }

        private static readonly Lazy<string> _machineString = new Lazy<string>(MachineString);

        /// <summary>A stable id of this machine: MD5 of its name and network addresses, read once.</summary>
        public static string GetMachineString()
        {
            return _machineString.Value;
        }

        private static string MachineString()
        {
            string macs = string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.GetPhysicalAddress().ToString()).Where(m => m.Length > 0).OrderBy(m => m));
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + macs)));
        }

        public static string GetBuyMachineString()
        {
            return GetMachineString();
        }

        public static void GetResolving(ref int x, ref int y)
        {
            try
            {
                ScreenSize(ref x, ref y);
            }
            catch (Exception)
            {
            }
        }

        public static void GetDPi(ref double x, ref double y)
        {
            try
            {
                ScreenDpi(ref x, ref y);
            }
            catch (Exception)
            {
            }
        }

        // WPF is touched only here, so a process without the desktop runtime keeps zeros.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ScreenSize(ref int x, ref int y)
        {
            x = (int)System.Windows.SystemParameters.PrimaryScreenWidth;
            y = (int)System.Windows.SystemParameters.PrimaryScreenHeight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ScreenDpi(ref double x, ref double y)
        {
            var window = System.Windows.Application.Current?.MainWindow;
            if (window != null)
            {
                var dpi = System.Windows.Media.VisualTreeHelper.GetDpi(window);
                x = dpi.PixelsPerInchX;
                y = dpi.PixelsPerInchY;
            }
        }

        private static string Wmi(string table, string field)
        {
            if (!OperatingSystem.IsWindows())
            {
                return null;
            }
            try
            {
                using (var searcher = new ManagementObjectSearcher($"select {field} from {table}"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        return mo[field]?.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }

    public class Config
    {
        public static Config Impl { get; } = new Config();

        /// <summary>True when the network client was started for the test environment.</summary>
        public bool IsInTestEnvironment()
        {
            return BelvaTra.NetService.NetService.DevEnv;
        }
    }
}
