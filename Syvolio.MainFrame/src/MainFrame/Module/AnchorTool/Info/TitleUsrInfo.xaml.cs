/*
 * Title-bar variant of the account controls, bound to AnchorToolVM, offering login, sign-up and
 * the user-center page. Login opens LoginImpl's window owned by this control's window; the other
 * two hand URLs to the shell's default browser. Unlike InfoLayout it has no logout handler.
 */
using BelvaTra.UILibrary.UI;
using Syvolio.MainFrame.Module.AnchorTool.Features;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using BelvaTra.Log;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.AnchorTool.Info
{
    /// <summary>
    /// TitleUsrInfo.xaml 的交互逻辑
    /// </summary>
    public partial class TitleUsrInfo : UserControl
    {
        public TitleUsrInfo()
        {
            InitializeComponent();
            DataContext = AnchorToolVM.Instance;
        }

        private void OnLoginClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Failures while showing the login window are swallowed.
                LoginImpl.Instance.ShowLoginWnd(Window.GetWindow(this), false);
            }
            catch
            {

            }
        }

        private void OnSignUpClick(object sender, RoutedEventArgs e)
        {
            string sUrl = LoginImpl.Instance.GetRegisterUrl();
            // Only a non-empty absolute registration URL is opened and logged.
            if (!string.IsNullOrEmpty(sUrl) && Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
            {
                Process.Start(new ProcessStartInfo(sUrl) { UseShellExecute = true });
                Logging.Impl.Info(sUrl);
            }
        }

        private void UserHeaderClicked(object sender, MouseButtonEventArgs e)
        {
            // The user-center URL includes the current one-time token, built fresh on each click.
            Process.Start(new ProcessStartInfo(FeatureUrls.GetUserCenterUrl()) { UseShellExecute = true });
        }
    }
}
