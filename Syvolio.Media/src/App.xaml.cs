/*
 * Starts this process only when given a launch argument. The first command-line argument is
 * decoded from Base64 and read as a Jce stream into launch arguments. Before that, crash dump
 * reporting and logging are started; afterwards the host process is watched and the arguments go
 * to the media wrapper. Without an argument the process exits at once. ExitApp is the shared exit
 * path, reached from the WPF Exit event, the host monitor, and the media wrapper through the
 * static Ins.
 */
using System;
using System.Windows;
using BelvaTra.Logging;
using Syvolio.IPC.Taf.MediaSdk;
using System.Diagnostics;

namespace Syvolio.Media
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Holds the running App; it is set at the start of OnStartup and stays null until then.
        /// </summary>
        private static App _ins;
        public static App Ins
        {
            get
            {
                return _ins;
            }
        }

        private void OnStartup(object sender, StartupEventArgs e)
        {
            // Set before anything else, so an ExitApp call that arrives through Ins during the
            // steps below finds this instance.
            _ins = this;
            // A normal WPF shutdown also goes through ExitApp, so the dump client is shut down and
            // the process is killed the same way as on the other exit paths.
            Exit += (s, ev) => ExitApp();
            if (e.Args.Length > 0 && e.Args[0] != null)
            {
                bInit = true;
                // Dump reporting is hooked up before the logging and argument decoding that
                // follow.
                DumpClientProxy.Init();
                InitLog();
                // FromBase64String throws FormatException on malformed input, and nothing here
                // catches it.
                byte[] args = System.Convert.FromBase64String(e.Args[0]);
                var jceIs = new Wup.Jce.JceInputStream(args);
                var launchArgs = new MediaProcessLaunchArgs();
                launchArgs.ReadFrom(jceIs);
                // The monitor starts before the pipe and SDK work, so an exit of the host during
                // set-up still ends this process.
                hostProcessMonitor = new HostProcessMonitor(launchArgs.hostProcessId);
                hostProcessMonitor.OnHostProcessExit += (s, ev) => ExitApp();
                hostProcessMonitor.Start();
                // Returns at once; the pipe and SDK work runs on threads that InitAsync starts.
                MediaWrapper.Instance.InitAsync(launchArgs);
                
            }
            else
            {
                // With no launch argument there is nothing to serve, so the process ends.
                ExitApp();
            }
        }

        private void InitLog()
        {
            // The short assembly name of this module becomes the log name.
            LoggingImpl.Impl.UseLog4NetLogging("SyvolioPC", GetCurrentModuleName());
            BelvaTra.Log.Logging.Impl.Info("==========================App Start==========================");
        }

        /// <summary>
        /// 获取当前access app的名称 比如NimoPC.exe名
        /// </summary>
        /// <returns></returns>
        private string GetCurrentModuleName()
        {
            // Frame 1 is the caller, InitLog, so the declaring type is App. Its assembly full name
            // looks like "Name, Version=..., Culture=..., PublicKeyToken=...", and the part before
            // the first comma is returned.
            return (new StackTrace()).GetFrame(1).GetMethod().DeclaringType.Assembly.FullName.Split(',')[0];
        }

        /// <summary>
        /// Can be reached more than once, for example from the host monitor and then from the Exit
        /// event. Each time it shuts down the dump client, logs, and kills the current process
        /// without waiting for WPF shutdown.
        /// </summary>
        public void ExitApp()
        {
            DumpClientProxy.UnInit();
            BelvaTra.Log.Logging.Impl.Info("==========================Exit app==========================");
            Process.GetCurrentProcess().Kill();
            Environment.Exit(0);
        }

        bool bInit;
        /// <summary>
        /// Kept in a field so the monitor stays referenced for the life of the app.
        /// </summary>
        HostProcessMonitor hostProcessMonitor;
    }
}
