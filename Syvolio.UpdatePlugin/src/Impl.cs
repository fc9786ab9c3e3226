/*
 * Entry point of the update process. Execute lets only one instance run per install directory: it
 * holds a named mutex whose name contains a hash of the entry assembly's folder, and exits at once
 * if another process created it first. Otherwise _run parses the update info, exits when it
 * reports no update, creates the main window with its Closed event ending the process, and hands
 * over to ShowWindow. LoadLocalConfig reads a language code from a per-user XML file, with "en-US"
 * as the fallback.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using Syvolio.UpdatePlugin.ViewModel;
using Application = System.Windows.Application;

namespace Syvolio.UpdatePlugin
{
    public class Impl
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and owned, for the life of the
        /// process.
        /// </summary>
        private static System.Threading.Mutex _mutex;

        /// <summary>
        /// Returns the text of the first root child named sExeLanguage; a missing file, a missing
        /// element, or any load or parse error all give "en-US".
        /// </summary>
        internal static string LoadLocalConfig()
        {
            try
            {
                // 读取User配置
                var systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var activeConfigPath = $@"{systemFolder}\SyvolioPc\MyLiveConfig.xml";
                if (!File.Exists(activeConfigPath))
                    return "en-US";

                var document = new System.Xml.XmlDocument();
                document.Load(activeConfigPath);
                var rootElement = document.DocumentElement;
                foreach (System.Xml.XmlNode childNode in rootElement.ChildNodes)
                {
                    if (childNode.Name == "sExeLanguage")
                    {
                        return childNode.InnerText;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
            return "en-US";
        }

        /// <summary>
        /// 加载语言资源
        /// </summary>
        private static void loadLanguange()
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    var lang = LoadLocalConfig();
                    // An empty language code falls back to "en"; the dictionary is merged inside
                    // the dispatcher callback, on the UI thread.
                    var babel = Application.LoadComponent(new Uri($"/Syvolio.Localization;component/Language/{(lang.Length > 0 ? lang : "en")}.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    Application.Current.Resources.MergedDictionaries.Add(babel);
                }
                catch (Exception)
                {
                }
            });
        }

        public static void _run(string sBaseInfo, string sVersion)
        {
            ZENTERIX.UpdateArgs updateArgs = UpdateHelper.ParseUpdateInfo(sBaseInfo);
            // An iIsUpdate of 0 ends the process before any window is created.
            if (updateArgs.tUpdateInfoRsp.iIsUpdate == 0)
                Environment.Exit(0);

            var mainWindow = new MainWindow();
            mainWindow.Closed += _onMainWindowClosed;
            // Init has to run before ShowWindow, because ShowWindow may start the update through
            // the view model that Init creates.
            mainWindow.Init(sBaseInfo, sVersion);

            mainWindow.ShowWindow(updateArgs.iUpdateType);
        }

        private static void _onMainWindowClosed(object? sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        private static string MD5ToString(string argString)
        {
            var md5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
            var bytes = System.Text.Encoding.Default.GetBytes(argString);
            var hashBytes = md5CSP.ComputeHash(bytes);
            var str = string.Empty;
            for (var i = 0; i < hashBytes.Length; i++)
            {
                // Each byte becomes lowercase hex padded to two characters, so 0x0A gives "0a" and
                // a 16-byte MD5 hash gives a 32-character string.
                str += hashBytes[i].ToString("x").PadLeft(2, '0');
            }
            return str;
        }

        private static bool IsAppIsRunning()
        {
            try
            {
                var pathName = System.Reflection.Assembly.GetEntryAssembly()?.Location;
                if (pathName != null)
                {
                    var lastSlash = pathName.LastIndexOf('\\');
                    // Keeps only the directory, so copies installed in different folders get
                    // different mutex names; a path with no backslash makes Substring throw, which
                    // the catch treats as not running.
                    pathName = pathName.Substring(0, lastSlash);
                }
                else
                {
                    pathName = "TempPath";
                }

                var pathMd5 = MD5ToString(pathName);
                if (string.IsNullOrEmpty(pathMd5))
                {
                    pathMd5 = "TempString";
                }

                var mutexName = $"SyvolioPC-{pathMd5}-1";
                // With initiallyOwned true, the first process creates and owns the mutex;
                // createdNew is false when another process already created it.
                _mutex = new System.Threading.Mutex(true, mutexName, out var createdNew);
                return !createdNew;
            }
            catch
            {
            }

            // Any failure counts as not running, so the update goes ahead.
            return false;
        }

        public static void Execute(string sInfo, string sVersion)
        {
            if (!IsAppIsRunning())
            {
                _run(sInfo, sVersion);
            }
            else
                Environment.Exit(0);
        }
    }
}
