/*
 * Shows at most one tracked QR code window, held in a static field and replaced on each new
 * ShowWnd. ShowWnd keeps the current window when it already shows the same content and is visible;
 * otherwise it closes that window and builds a new one. RTMP content is encoded as given, while
 * RTSP content is prefixed with "at=1;url=". CloseWnd hides and closes the tracked window on the
 * UI thread. The window's own close button only hides it.
 */
using System.Diagnostics;
using System.Windows;
using BelvaTra.Dispatcher;

using Syvolio.QRCode;
using Syvolio.MainFrame.Module.AnchorTool.Features;

namespace Syvolio.MainFrame.Module.AnchorTool.PhoneSource
{
    public partial class SyvolioQRCodeWnd  : Window
    {
        private static SyvolioQRCodeWnd wnd = null;
        private System.Windows.Controls.UserControl qrCode;
        private static string _sContext = "";

        public SyvolioQRCodeWnd()
        {
            DataContext = SyvolioQRCodeVm.Instance;
            InitializeComponent();
        }

        public static void CloseWnd()
        {
            DispatcherHelper.InvokeOnUI(() =>
            {
                try
                {
                    wnd?.Hide();
                    wnd?.Close();
                }
                catch
                {}
            });
        }

        public static SyvolioQRCodeWnd ShowWnd(string sContent, bool bIsRtmp)
        {
            DispatcherHelper.InvokeOnUI(() =>
            {
                try
                {
                    // Same content in a visible window is left alone; for example, a repeated RTSP
                    // address does not rebuild the QR code.
                    if(_sContext == sContent && wnd != null && wnd.IsVisible)
                    {
                        return;
                    }
                    wnd?.Hide();
                    wnd?.Close();
                }
                catch
                { }
                // Runs even if closing the old window threw, so a new window always replaces it.
                _sContext = sContent;
                wnd = new SyvolioQRCodeWnd();
                if (wnd != null)
                {
                    wnd.Owner = Application.Current.MainWindow;
                    wnd?.CreateQRCode(bIsRtmp ? sContent : $"at=1;url={sContent}");
                    wnd?.Show();
                }
            });
            return wnd;
        }

        
        public void CreateQRCode(string sContext)
        {
            // Each call adds another view to qrCodeBase; ShowWnd calls this once on every new
            // window.
            qrCode = QRCode.View.CreateQRCodeView(sContext, 0, 0, 0, 255, 255, 255, 255, 255);
            qrCodeBase.Children.Add(qrCode);

        }
        private void OnWndCloseBtn(object sender, RoutedEventArgs e)
        {
            // Only hides the window. Because it is then not visible, the next ShowWnd, even with
            // the same content, builds a new window.
            this.Hide();
        }

        private void Title_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    // DragMove requires the left button to be down; any exception from it is
                    // swallowed.
                    base.DragMove();
                }
            }
            catch { }
        }

        private void toHelpClicked(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Opens the phone source help page in the default browser through the shell.
            Process.Start(new ProcessStartInfo { FileName = FeatureUrls.GetPhoneSourceHelpUrl(), UseShellExecute = true });
        }
    }
}
