/*
 * Code-behind for a row of third-party login buttons. Each click handler asks LoginProxyService to
 * open the sign-in window for one of five providers, owned by the window that hosts this control.
 * The result arrives through the proxy callbacks handled in LoginImpl, not through these handlers.
 */
using BelvaTra.LoginProxy;
using System.Windows;
using System.Windows.Controls;

namespace Syvolio.MsgMgr.Login.Third
{
    /// <summary>
    /// ThirdChildView.xaml 的交互逻辑
    /// </summary>
    public partial class ThirdChildView : UserControl
    {
        public ThirdChildView()
        {
            this.InitializeComponent();
        }

        private void OnFackbookClick(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow finds the top-level window that contains this control, and that
            // window becomes the owner of the provider window.
            LoginProxyService.Instance.ShowThirdWnd(LoginProxyService.ThirdType.facebook, Window.GetWindow(this), true);
        }

        private void OnGoogleClick(object sender, RoutedEventArgs e)
        {
            LoginProxyService.Instance.ShowThirdWnd(LoginProxyService.ThirdType.google, Window.GetWindow(this), true);
        }

        private void OnTwitterClick(object sender, RoutedEventArgs e)
        {
            LoginProxyService.Instance.ShowThirdWnd(LoginProxyService.ThirdType.twitter, Window.GetWindow(this), true);
        }

        private void OnInstagramClick(object sender, RoutedEventArgs e)
        {
            LoginProxyService.Instance.ShowThirdWnd(LoginProxyService.ThirdType.instagram, Window.GetWindow(this), true);
        }

        private void OnLineClick(object sender, RoutedEventArgs e)
        {
            LoginProxyService.Instance.ShowThirdWnd(LoginProxyService.ThirdType.line, Window.GetWindow(this), true);
        }
    }
}
