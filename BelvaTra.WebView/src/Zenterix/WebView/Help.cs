using System;
using System.Runtime.InteropServices;

namespace Zenterix.WebView
{
    /// <summary>
    /// Native window calls.
    /// </summary>
    static class Help
    {
        /// <summary>
        /// Destroys a native window; the engine then raises its window-destroy callback.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DestroyWindow(IntPtr hWnd);
    }
}
