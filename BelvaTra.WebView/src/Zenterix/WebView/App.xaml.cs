/*
 * Entry point of a child webview process. On startup it sets up logging, requires one serialized
 * LaunchArgs argument, installs the dump client, watches the parent process, loads the native
 * engine and creates either an off-screen or a windowed browser from the arguments. Each failure
 * path in startup, an unhandled domain exception and the parent's exit all lead to process exit;
 * ShutdownApp first logs a code and stops logging. Dispatcher exceptions are only logged and
 * marked handled, so the UI keeps running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using Zenterix.WebView.Core;
using Zenterix.WebView.Enum;
using Zenterix.WebView.UI;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Jce;
using BelvaTra.Log;
using BelvaTra.Logging;

namespace Zenterix.WebView
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Kept in a field so the browser stays referenced for the life of the app.
        /// </summary>
        WebViewBaseBrowser _browser;
        /// <summary>
        /// Handle returned by LoadLibrary; stays zero when node.dll is absent.
        /// </summary>
        IntPtr _mNodeDllModuleHandle = IntPtr.Zero;
        HostProcessMonitor hostProcessMonitor; //监听主进程退出

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string dllPath);

        public App()
        {
            // Set before anything else, so Ins works as soon as the app object exists.
            _ins = this;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
        }

        void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Logging.Impl.Exception($"Unhandled Application Exception! sender=>{sender}, exception=>{e.Exception.Message}");

            // Marking the exception handled stops WPF from ending the application; the failing
            // dispatcher operation is abandoned.
            e.Handled = true;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logging.Impl.Exception("Unhandled Domain Exception! sender=>" + sender + ", exception=>" + e.ExceptionObject);
            // Domain-level exceptions are not recovered from; the process is ended right away.
            ExitApp();
        }

        private static string GetNodeDllPath()
        {
            var dllFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "node.dll");
            // BaseDirectory is the application's base folder; a missing file gives null, which
            // Initialize treats as nothing to load.
            if(!File.Exists(dllFilePath))
            {
                return null;
            }
            return dllFilePath;
        }

        /// <summary>
        /// Loads node.dll, the engine's native library, when it sits beside the executable, then
        /// starts the engine. The engine stand-in this build links is managed and comes without
        /// node.dll.
        /// </summary>
        private bool Initialize()
        {
            var nodeDllPath = GetNodeDllPath();
            if (nodeDllPath != null)
            {
                _mNodeDllModuleHandle = LoadLibrary(nodeDllPath);
                // A file that exists but fails to load aborts start-up before wkeInitialize runs.
                if (_mNodeDllModuleHandle == IntPtr.Zero)
                {
                    return false;
                }
            }

            MBApi.wkeInitialize();
            return true;
        }

        private string GetCurrentModuleName()
        {
            // StackTrace(1) skips this method's own frame, so frame 0 is the caller, here
            // OnStartup; the assembly full name, e.g. "Name, Version=..., Culture=...", is cut at
            // the first comma to leave just "Name".
            return new StackTrace(1).GetFrame(0).GetMethod().DeclaringType.Assembly.FullName.Split(',')[0];
        }

        private static App _ins;
        public static App Ins
        {
            get { return _ins; }
        }

        private void OnStartup(object sender, StartupEventArgs e)
        {
            try
            {
                // Logging starts first, so every later step, including each shutdown path, is
                // logged.
                LoggingImpl.Impl.UseLog4NetLogging("SyvolioPc", GetCurrentModuleName());
                Logging.Impl.Info("==========================App Start==========================");

                // Only the first argument is read; any further arguments are ignored.
                if (e.Args.Length == 0)
                {
                    ShutdownApp(AppShutdownCode.EmptyParam);
                    return;
                }

                DumpClientProxy.Init();
                Logging.Impl.Info("Launch Parameters = " + e.Args[0]);
                // The first argument is a Jce-serialized LaunchArgs string; a null result or a
                // failed IsValid ends the process with InvalidParam.
                var launchArgs = JceSerializer.FromString<LaunchArgs>(e.Args[0]);
                if (launchArgs == null || !launchArgs.IsValid)
                {
                    ShutdownApp(AppShutdownCode.InvalidParam);
                    return;
                }

                // The monitor starts before engine setup, so the process still exits if the parent
                // dies while the engine is loading.
                hostProcessMonitor = new HostProcessMonitor(launchArgs.MainProcessId);
                hostProcessMonitor.OnHostProcessExit += OnMainProssExit;
                hostProcessMonitor.Start();

                if (!Initialize())
                {
                    Logging.Impl.Error("Initialize dll Failed!");
                    ShutdownApp(AppShutdownCode.InitFailed);
                    return;
                }

               

                // EnableOffScreen picks the off-screen browser; otherwise a windowed browser is
                // used.
                if (launchArgs.EnableOffScreen)
                {
                    _browser = new WebViewOsrBrowser();
                }
                else
                {
                   
                    _browser = new WebViewWindowBrowser();
                }

                // When Create fails, the process ends with StartFailed.
                if (!_browser.Create(launchArgs))
                {
                    Logging.Impl.Fatal("Start Application Failed!");
                    ShutdownApp(AppShutdownCode.StartFailed);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends the process with ExceptionOccured and
                // the exception's message.
                ShutdownApp(AppShutdownCode.ExceptionOccured, ex.Message);
            }
        }

        private void OnMainProssExit(object sender, EventArgs e)
        {
            // The monitor raises its event on a background thread, so shutdown is posted to the UI
            // dispatcher.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ShutdownApp(AppShutdownCode.MainProcessExit);
            }), null);
        }

        /// <summary>
        /// Logs the code and message, passes the code to WPF's Shutdown, stops logging and then
        /// calls ExitApp, which ends the process at once. The default message "None" shows in the
        /// log when no message is given.
        /// </summary>
        public void ShutdownApp(AppShutdownCode code, string errorMessage = "None")
        {
            Logging.Impl.Info(string.Format("App Shutdown with code={0}, message={1}", code, errorMessage));
            Logging.Impl.Info("==========================App Shutdown==========================");

            Shutdown((int)code);
            LoggingImpl.Impl.StopLogging();
            ExitApp();
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        public void ExitApp()
        {
            try
            {
                // The dump client is shut down before the process is killed.
                DumpClientProxy.UnInit();
                Logging.Impl.Info("Exit app.");
                // Kill ends the process immediately; Environment.Exit(0) below runs only if Kill
                // throws, which the empty catch swallows.
                Process.GetCurrentProcess().Kill();
            }
            catch
            {
                // ignored
            }
            
            Environment.Exit(0);
        }
    }
}
