/*
 * Opens a stand-alone native browser window for a page that asks for a new window, and gives its
 * view back to the engine to load into. Create makes the native window, points its cookie jar and
 * local storage at a temp folder, hooks its callbacks, applies the view settings and then shows
 * it. Every popup registers the same create-view callback, so a popup opened from a popup gets its
 * own PopupWebWindow. All popups in a process share one cookie jar file, chosen once by the static
 * initializer, and a local storage folder.
 */
using Zenterix.WebView.Core;
using Zenterix.WebView.Util;
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Zenterix.WebView.UI
{
    /// <summary>
    /// Native browser window opened for a pop-up; it is never attached to a parent window, and
    /// OpenWindows keeps it until its native window is destroyed.
    /// </summary>
    class PopupWebWindow
    {
        /// <summary>
        /// Static and shared by every popup; a window joins it only after its native window exists,
        /// and its destroy callback removes it.
        /// </summary>
        private static readonly List<PopupWebWindow> OpenWindows = new List<PopupWebWindow>();
        /// <summary>
        /// Native view handle; IntPtr.Zero until CreateWebViewWindow succeeds, and this value is
        /// what the create-view callbacks hand back to the engine.
        /// </summary>
        public IntPtr _wkeView;
        /// <summary>
        /// Computed once per process by the type initializer, so every popup writes cookies to the
        /// same randomly named file, or to none if the value is empty.
        /// </summary>
        private static readonly string CookieJarPath = GetCookieJarFullPath();
        private wkeTitleChangedCallback _wkeTitleChangedCallback;
        private wkeCreateViewCallback _wkeCreateViewCallback;
        private wkeWindowDestroyCallback _wkeWindowDestroyCallback;

        public PopupWebWindow()
        {
        }

        /// <summary>
        /// Returns false only when the native window cannot be made; in that case no callbacks are
        /// hooked and the window never joins OpenWindows.
        /// </summary>
        public bool Create(IntPtr hWndParent, int width, int height)
        {
            if(!CreateWebViewWindow(hWndParent, width, height))
            {
                return false;
            }

            // Storage paths go in before the window is shown and before the engine loads anything
            // into the view.
            SetFileSystemPath();

            SetEventHandlers();

            MBApi.wkeSetOverlayScrollbarsEnabled(_wkeView, false);
            // With this on, a page that opens a new window raises the create-view callback hooked
            // above.
            MBApi.wkeSetNavigationToNewWindowEnable(_wkeView, true);
            MBApi.wkeSetCspCheckEnable(_wkeView, false);

            // The title starts blank; the title-changed callback later sets it to the page title.
            MBApi.wkeSetWindowTitle(_wkeView, "");
            MBApi.wkeShowWindow(_wkeView, true);

            return true;
        }

        private void SetEventHandlers()
        { 
            // The delegates sit in fields of this window, which OpenWindows holds, so the garbage
            // collector cannot reclaim them while native code holds them.
            OpenWindows.Add(this);
            _wkeWindowDestroyCallback = (webWindow, param) =>
            {
                OpenWindows.Remove(this);
                return true;
            };
            MBApi.wkeOnWindowDestroy(_wkeView, _wkeWindowDestroyCallback, IntPtr.Zero);

            // The engine passes the title as a native string handle; it is read as UTF-16 and set
            // as the caption of the window that raised it.
            _wkeTitleChangedCallback = (webWindow, callbackParams, title) =>
            {
                MBApi.wkeSetWindowTitle(webWindow, Marshal.PtrToStringUni(MBApi.wkeGetStringW(title)));
            };
            MBApi.wkeOnTitleChanged(_wkeView, _wkeTitleChangedCallback, IntPtr.Zero);

            _wkeCreateViewCallback = (webView, param, navigationType, url, windowFeatures) =>
            {
                // The new window gets the default size, not the size of the opener, and the
                // pop-up loads in its view.
                var window = new PopupWebWindow();
                window.Create(IntPtr.Zero, WindowDefaultAttributes.DefaultWindowWidth, WindowDefaultAttributes.DefaultWindowHeight);
                return window._wkeView;
            };
            MBApi.wkeOnCreateView(_wkeView, _wkeCreateViewCallback, IntPtr.Zero);
        }

        private bool CreateWebViewWindow(IntPtr hWndParent, int width, int height)
        {
            var webView = MBApi.wkeCreateWebWindow((int)wkeWindowType.WKE_WINDOW_TYPE_POPUP, hWndParent, 0 ,0 ,width, height);
            if (webView == IntPtr.Zero)
            {
                return false;
            }
            _wkeView = webView;
            return true;
        }

        private void SetFileSystemPath()
        {
            try
            {
                if (!string.IsNullOrEmpty(CookieJarPath))
                {
                    Logging.Impl.Info("Set Cookie Jar Path. path=" + CookieJarPath);
                    MBApi.wkeSetCookieJarFullPath(_wkeView, CookieJarPath);
                }

                var fileSystemPath = GetFileSystemFullPath("localStorage");
                if (!string.IsNullOrEmpty(fileSystemPath))
                {
                    Logging.Impl.Info("Set Local Storage Path. path=" + fileSystemPath);
                    MBApi.wkeSetLocalStorageFullPath(_wkeView, fileSystemPath);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("Set Cookie Path Failed! exception=>{0}", e));
            }

        }

        /// <summary>
        /// Picks a file name that does not exist yet in the cookie folder, creating the folder
        /// first if needed; the file itself is not created here.
        /// </summary>
        private static string GetCookieJarFullPath()
        {
            var tempPath = GetFileSystemFullPath("cookie");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            // Each try uses a new GUID, such as a file named "<guid>.tmp"; a clash is unlikely,
            // and 1000 tries bound the loop.
            var maxTry = 1000;
            for (int i = 0; i < maxTry; i++)
            {
                var guid = Guid.NewGuid();
                var file = string.Format("{0}.{1}", guid, "tmp");
                var cookieJarPath = Path.Combine(tempPath, file);
                if (!File.Exists(cookieJarPath))
                {
                    return cookieJarPath;
                }
            }
            // An empty result makes SetFileSystemPath skip the cookie jar setting.
            return "";
        }

        /// <summary>
        /// Yields the temp directory plus a fixed two-level subfolder plus name, for example the
        /// "cookie" or "localStorage" folder; nothing is created here.
        /// </summary>
        private static string GetFileSystemFullPath(string name)
        {
            var path = Path.GetTempPath();
            path = Path.Combine(path, "huyapc/webview");
            return Path.Combine(path, name);
        }

    }
}
