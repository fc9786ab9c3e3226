/*
 * Runs a two-step first-launch guide as an overlay window sized to the main window.
 * ShowNewUserGuideWnd opens it only while MyLiveInfo marks the first app start, then clears that
 * mark. When the window first becomes visible, a Win32 message hook is installed and the notice is
 * placed for step 1. Each mouse button release then moves the notice to step 2 or, from step 2,
 * closes the window. The current step lives in PanelLayoutVM.iShowNewGuideIndex, which other views
 * share.
 */
using BelvaTra.Dispatcher;
using Syvolio.MsgMgr.Info;
using System;
using System.Windows;
using System.Windows.Interop;

namespace Syvolio.MainFrame.Module.AnchorPanel.View
{
    /// <summary>
    /// NewUserGuideWnd.xaml 的交互逻辑
    /// </summary>
    public partial class NewUserGuideWnd : Window
    {
        /// <summary>
        /// Last step: a click once iShowNewGuideIndex has reached this value closes the window.
        /// </summary>
        int iMaxIndexCount = 2;

        /// <summary>
        /// Standard Win32 mouse message ids. The hook acts only on the two button-up ones.
        /// </summary>
        const long WM_LBUTTONDOWN = 0x0201;
        const long WM_RBUTTONDOWN = 0x0204;
        const long WM_LBUTTONUP = 0x0202;
        const long WM_RBUTTONUP = 0x0205;

        int iIndex;
        /// <summary>
        /// Set once. The null check in the visibility handler keeps the hook from being added
        /// twice.
        /// </summary>
        HwndSource hwndSource;
        public NewUserGuideWnd()
        {
            this.DataContext = PanelLayoutVM.Instance;
            this.Owner = Application.Current.MainWindow;
            InitializeComponent();
            this.IsVisibleChanged += (s, e) =>{
                bool bIsVisibility = false;
                // NewValue is a boxed bool, so its text parses to true or false.
                bool.TryParse(e.NewValue.ToString(), out bIsVisibility);
                if ( bIsVisibility == true && hwndSource == null)
                {
                    // An HwndSource exists only once the window has a native handle, which is why
                    // the hook waits for the first visible state.
                    var hwndS = PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
                    if (hwndS != null)
                    {
                        hwndSource = hwndS;
                        hwndS.AddHook(WindowProc);
                        setToAddLayerPos();
                    }
                }
            };
        }

        public static void ShowNewUserGuideWnd() 
        {
            if (MyLiveInfo.Instance.bIsFirstOpenApp)
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    var wnd = new NewUserGuideWnd();
                    wnd.Show();
                });
            }

            // Runs on every call, after the window has only been queued, so the first-start mark
            // is cleared before the guide has actually appeared.
            MyLiveInfo.Instance.UpdateFirthOpenAppConfig(false);
        }

        protected virtual System.IntPtr WindowProc(
          System.IntPtr hwnd,
          int msg,
          System.IntPtr wParam,
          System.IntPtr lParam,
          ref bool handled)
        {
            // Trace: the first show sets index 1. A release then calls setToStartLivePos, which
            // sets 2, and the next release finds 2 not below 2 and closes. handled is never set,
            // so every message still reaches normal processing.
            switch (msg)
            {
                case (int)WM_LBUTTONUP:
                case (int)WM_RBUTTONUP:
                    {
                        if (PanelLayoutVM.Instance.iShowNewGuideIndex < iMaxIndexCount)
                        {
                            setToStartLivePos();
                        }
                        else
                        {
                            Close();
                        }
                        break;
                    }
            }
            return System.IntPtr.Zero;
        }

        public void setToAddLayerPos()
        {
            Point mainWindowTopLeftTemp = Application.Current.MainWindow.PointToScreen(new Point(0, 0));
            this.Left = mainWindowTopLeftTemp.X;
            this.Top = mainWindowTopLeftTemp.Y;
            this.Width = Application.Current.MainWindow.ActualWidth;
            this.Height = Application.Current.MainWindow.ActualHeight;
            // Centres the notice horizontally on x = 200, leaving 60 units below it. For example,
            // height 600 with a notice 100 wide and 40 high gives margin left 150 and top 500.
            this.notice.Margin = new Thickness(
                200 - (this.notice.ActualWidth / 2)
                , this.Height - this.notice.ActualHeight - 60,0,0);

            PanelLayoutVM.Instance.iShowNewGuideIndex = 1;
        }


        public void setToStartLivePos()
        {
            Point mainWindowTopLeftTemp = Application.Current.MainWindow.PointToScreen(new Point(0, 0));
            this.Left = mainWindowTopLeftTemp.X;
            this.Top = mainWindowTopLeftTemp.Y;
            this.Width = Application.Current.MainWindow.ActualWidth;
            this.Height = Application.Current.MainWindow.ActualHeight;
            // Same rule with the centre at Width - 390 and 160 units below. The notice's
            // ActualWidth and ActualHeight come from its last layout pass.
            this.notice.Margin = new Thickness(this.Width - 390 - this.notice.ActualWidth / 2
                , this.Height - this.notice.ActualHeight - 160,0,0);

            PanelLayoutVM.Instance.iShowNewGuideIndex = 2;
        }
    }
}
