/*
 * Wraps a native DumpClient.dll through P/Invoke. Init starts the native client and forwards WPF
 * dispatcher unhandled exceptions to it, and UnInit shuts it down. Every call swallows its
 * exceptions, so if the DLL or an entry point cannot be loaded, dump reporting is simply off and
 * startup continues.
 */
using BelvaTra.Log;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace Syvolio.Media
{
    class DumpClientProxy
    {
        private const string DumpClientName = "DumpClient.dll";

        [DllImport(DumpClientName, EntryPoint = "DumpClient_Init")]
        private static extern int DumpClient_Init(string path = null, string version = null);
        [DllImport(DumpClientName, EntryPoint = "DumpClient_UnInit")]
        private static extern int DumpClient_UnInit();
        [DllImport(DumpClientName, EntryPoint = "DumpClient_CSharpException")]
        private static extern void DumpClient_CSharpException(string stackTrace, string source, string message);

        public static void Init()
        {
            try
            {
                // Empty strings are passed explicitly in place of the null defaults the
                // declaration allows.
                DumpClient_Init("", "");
                // The handler is added only if DumpClient_Init returned without throwing.
                // Application.Current must already exist, which holds when this is called from
                // OnStartup.
                Application.Current.DispatcherUnhandledException += OnDispatcherUnhandledException;
            }
            catch
            {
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
            }
            
        }

        /// <summary>
        /// Only reports the exception and leaves e.Handled unchanged, so WPF's normal handling of
        /// the unhandled exception still follows.
        /// </summary>
        private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try 
            {
                // Null members are replaced with empty strings, so the native side never receives
                // a null string pointer.
                DumpClient_CSharpException(e.Exception.StackTrace ?? "", e.Exception.Source ?? "", e.Exception.Message ?? "");
            }
            catch
            {
            }
        }
    }
}
