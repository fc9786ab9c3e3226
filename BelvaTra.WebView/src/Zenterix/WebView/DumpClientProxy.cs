/*
 * Wraps the native DumpClient.dll: Init starts the native client and then forwards each dispatcher
 * exception's stack trace, source and message to it, and UnInit shuts it down. Every call swallows
 * its own errors, so a missing or failing DLL does not stop the app.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace Zenterix.WebView
{
    class DumpClientProxy
    {
        private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // Null fields become empty strings before crossing into native code.
                DumpClient_CSharpException(e.Exception.StackTrace ?? "", e.Exception.Source ?? "", e.Exception.Message ?? "");
            }
            catch 
            {
                // ignored
            }
        }

        const string DumpClientName = "DumpClient.dll";

        #region extern

        [DllImport(DumpClientName)]
        private static extern int DumpClient_Init(string path = null, string version = null);

        [DllImport(DumpClientName)]
        private static extern int DumpClient_UnInit();

        [DllImport(DumpClientName)]
        private static extern void DumpClient_CSharpException(string stackTrace, string source, string message);

        #endregion

        public static void Init()
        {
            try
            {
                // Empty strings are passed for path and version, not the null defaults.
                DumpClient_Init("", "");
                // The handler is attached only if DumpClient_Init did not throw.
                Application.Current.DispatcherUnhandledException += OnDispatcherUnhandledException;
            }
            catch 
            {
                // ignored
            }
        }

        public static void UnInit()
        {
            try
            {
                DumpClient_UnInit();
            }
            catch
            {
                // ignored
            }
        }
    }
}
