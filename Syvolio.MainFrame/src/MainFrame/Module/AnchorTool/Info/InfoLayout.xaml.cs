/*
 * Code-behind for the account area: login, sign-up, logout and a click on the user's header. Login
 * goes through LoginImpl with this control's window as owner; sign-up and the header open pages in
 * the default browser through the shell. No DataContext is set here, so bindings come from
 * whatever the parent supplies.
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
    /// InfoLayout.xaml 的交互逻辑
    /// </summary>
    public partial class InfoLayout : UserControl
    {
        public InfoLayout()
        {
            InitializeComponent();
        }

        private void OnLoginClick(object sender, RoutedEventArgs e)
        {
            // Any exception from showing the login window is swallowed, so a failed attempt leaves
            // the UI unchanged.
            try
            {
                LoginImpl.Instance.ShowLoginWnd(Window.GetWindow(this), false);
            }
            catch
            {

            }
        }

        private void OnSignUpClick(object sender, RoutedEventArgs e)
        {
            string sUrl = LoginImpl.Instance.GetRegisterUrl();
            // An empty or non-absolute registration URL is ignored silently.
            if (!string.IsNullOrEmpty(sUrl) && Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
            {
                // UseShellExecute hands the URL to the shell, which opens it in the default
                // browser.
                Process.Start(new ProcessStartInfo(sUrl) { UseShellExecute = true });
                Logging.Impl.Info(sUrl);
            }
        }

        private void OnLogoutClick(object sender, MouseButtonEventArgs e)
        {
            LoginImpl.Instance.Logout();
        }

        private void UserHeaderClicked(object sender, MouseButtonEventArgs e)
        {
            // Opens the user-center page carrying the current user's token and details from
            // FeatureUrls.
            Process.Start(new ProcessStartInfo(FeatureUrls.GetUserCenterUrl()) { UseShellExecute = true });
        }

    }
}
