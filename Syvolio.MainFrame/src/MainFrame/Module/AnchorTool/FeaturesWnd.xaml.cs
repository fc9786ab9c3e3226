/*
 * Hosts a web view in a window that hides instead of closing, so the same window and its page
 * script bridge are reused across shows. Show attaches the window to the main window and
 * navigates. Navigate skips the load when the URL equals the one it last stored, and collapses the
 * web view until OnNavigate makes it visible again and passes the URL to OnBrowserNavigate
 * listeners. Closing by any route hides the window and navigates to the blank page, which unloads
 * the current page. DestroyWeb resets the stored URL so that a recreated web view loads its next
 * page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

using Syvolio;
using BelvaTra.UILibrary.Wnd;
using BelvaTra.Log;
using BelvaTra.WebViewCtrl.Args;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;


namespace Syvolio.MainFrame.Module.AnchorTool
{
    public partial class FeaturesWnd : SWWindow
    {
        /// <summary>
        /// Win32 system-command message and its close command, which WpfHandleWinowMsg matches to
        /// intercept closing.
        /// </summary>
        private const int WM_SYSCOMMAN = 0x0112;
        private const int SC_CLOSE = 0xF060;
        private FeaturesWebInterface _webInterface = new FeaturesWebInterface();
        /// <summary>
        /// Starts as the blank page, so a first Navigate to that page does not load anything, and is
        /// the blank page again once the web view is destroyed.
        /// </summary>
        private string _curUrl = "https://article.example/manifest/blank-black.html";
        public event EventHandler<string> OnBrowserNavigate;

        public FeaturesWnd()
        {
            // The hook is attached in SourceInitialized because the window handle exists only from
            // then on.
            SourceInitialized += (s, e) =>
            {
                IntPtr handle = (new WindowInteropHelper(this)).Handle;
                HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(this.WpfHandleWinowMsg));
            };
            InitializeComponent();

            this.DataContext = AnchorToolVM.Instance;
            // Exposes _webInterface to page script under this name, so script can call SetRoomInfo
            // and DefaultBrowserNavigate.
            webview.CreateScriptObject("nimonative", _webInterface);
            Loaded += OnLoaded;
        }

        public IntPtr WpfHandleWinowMsg(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // A system close (title bar button, Alt+F4) is marked handled and turned into Hide, so
            // the window object survives and Show can reuse it.
            if (msg == WM_SYSCOMMAN && (int)wParam == SC_CLOSE)
            {
                handled = true;
                Hide();
            }
            return IntPtr.Zero;
        }

        public void Show(string url)
        {
            // Owner is set on every call, so the window stays tied to whatever is the main window
            // at that moment.
            Owner = Application.Current.MainWindow;

            // 显示窗口
            Show();
            ShowActivated = true;
            Navigate(url);
        }

        public void CreateWeb()
        {
            webview.Create();
        }

        public void DestroyWeb()
        {
            webview.Destroy();
            _curUrl = "https://article.example/manifest/blank-black.html";
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void Navigate(string url)
        {
            // Repeated calls with the same URL load it only once; for example, Show(url) twice in
            // a row reloads nothing.
            if (_curUrl != url)
            {
                // Kept collapsed while loading; OnNavigate sets it visible again.
                webview.Visibility = Visibility.Collapsed;
                webview.Navigate(url, false);
            }
            _curUrl = url;
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Hide();
                // After this, _curUrl is the blank page, so the next Show with the previous URL
                // loads it again.
                Navigate("https://article.example/manifest/blank-black.html");  // 跳出页面
            }
            catch { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch { }
        }

        /// <summary>
        /// Any exception here is swallowed, so a failing OnBrowserNavigate subscriber never reaches
        /// the web view.
        /// </summary>
        private void OnNavigate(object sender, RoutedEventArgs e)
        {
            try
            {
                webview.Visibility = Visibility.Visible;
                var args = e as NavigateToUrlEventArgs;
                if (args != null)
                {
                    OnBrowserNavigate?.Invoke(this, args.Url);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Does the same as the close button: it hides and unloads the page, but the window itself
        /// stays alive.
        /// </summary>
        public void Close()
        {
            try
            {
                Hide();
                Navigate("https://article.example/manifest/blank-black.html");  // 跳出页面
            }
            catch { }
        }
    }
}
