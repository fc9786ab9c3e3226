// Stand-in for the maker's web-view control, BelvaTra.WebViewCtrl.WebViewWindow: a WPF element
// holding a native child window, inside which the web-view helper BelvaTra.WebView shows the page
// in its own window. It drives the helper through WebViewProcess and raises NavigateToUrl when the
// page navigates.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using BelvaTra.WebViewCtrl.Args;

namespace BelvaTra.WebViewCtrl
{
    public class WebViewWindow : HwndHost
    {
        public static readonly RoutedEvent NavigateToUrlEvent = EventManager.RegisterRoutedEvent(
            "NavigateToUrl", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WebViewWindow));

        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CLIPCHILDREN = 0x02000000;

        private readonly Dictionary<string, object> _scriptObjects = new Dictionary<string, object>();
        private WebViewProcess _process;
        private IntPtr _hwnd;
        private bool _createWanted;
        private string _url;
        private int _width = 1;
        private int _height = 1;

        public WebViewWindow()
        {
            IsVisibleChanged += (sender, e) => _process?.Show(IsVisible);
        }

        /// <summary>Raised with NavigateToUrlEventArgs each time the page navigates.</summary>
        public event RoutedEventHandler NavigateToUrl
        {
            add { AddHandler(NavigateToUrlEvent, value); }
            remove { RemoveHandler(NavigateToUrlEvent, value); }
        }

        /// <summary>
        /// Starts the helper; when this element has no window yet, it starts as soon as it has one.
        /// </summary>
        public void Create()
        {
            _createWanted = true;
            if (_hwnd != IntPtr.Zero && _process == null)
            {
                Start();
            }
        }

        public void Destroy()
        {
            _createWanted = false;
            Stop();
        }

        public void Navigate(string url, bool forced)
        {
            _url = url;
            _process?.Navigate(url, forced);
        }

        /// <summary>The page reaches obj as the global objectName; objects given before Create are kept.</summary>
        public void CreateScriptObject(string objectName, object obj)
        {
            _scriptObjects[objectName] = obj;
            _process?.CreateScriptObject(objectName, obj);
        }

        private void Start()
        {
            _process = new WebViewProcess { Invoke = action => Dispatcher.Invoke(action) };
            _process.Navigated += (sender, url) => Dispatcher.BeginInvoke(new Action(() =>
                RaiseEvent(new NavigateToUrlEventArgs(NavigateToUrlEvent, this) { Url = url })));
            foreach (var item in _scriptObjects)
            {
                _process.CreateScriptObject(item.Key, item.Value);
            }
            if (!string.IsNullOrEmpty(_url))
            {
                _process.Navigate(_url, false);
            }
            _process.Show(IsVisible);
            _process.Start(_hwnd, _width, _height);
        }

        private void Stop()
        {
            _process?.Close();
            _process = null;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            _hwnd = CreateWindowEx(0, "static", "", WS_CHILD | WS_VISIBLE | WS_CLIPCHILDREN, 0, 0, _width, _height,
                hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            if (_createWanted && _process == null)
            {
                Start();
            }
            return new HandleRef(this, _hwnd);
        }

        /// <summary>The helper's window dies with this one, so the helper is stopped too.</summary>
        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            Stop();
            DestroyWindow(hwnd.Handle);
            _hwnd = IntPtr.Zero;
        }

        /// <summary>The box is in device pixels, as the helper's window needs.</summary>
        protected override void OnWindowPositionChanged(Rect rcBoundingBox)
        {
            base.OnWindowPositionChanged(rcBoundingBox);
            _width = Math.Max(1, (int)rcBoundingBox.Width);
            _height = Math.Max(1, (int)rcBoundingBox.Height);
            _process?.Resize(_width, _height);
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateWindowEx(int exStyle, string className, string windowName, int style,
            int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DestroyWindow(IntPtr hWnd);
    }
}
