/*
 * Shows one shared window with four caller-formatted figures and a duration in seconds, displayed
 * as HH:mm:ss. Closing it only hides it, so the same instance can be shown again.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.AnchorPanel.View.Live
{
    public partial class EndLiveWindow
    {
        static Lazy<EndLiveWindow> _lazyInstance = new Lazy<EndLiveWindow>(() =>
        {
            return new EndLiveWindow();
        });
        /// <summary>
        /// Static initializers run in textual order, so reading Value here builds the window as
        /// soon as the type is first used.
        /// </summary>
        public static EndLiveWindow Instance { get; } = _lazyInstance.Value;
        public EndLiveWindow()
        {
            InitializeComponent();
        }

        public void ShowWnd(string popularity, string gem, string fans, string attention, long time)
        {
            try
            {
                Owner = Application.Current.MainWindow;
                Show();
                tbPopularity.Text = popularity;
                tbGem.Text = gem;
                tbFans.Text = fans;
                tbAttention.Text = attention;
                // 直播时间（以时分秒格式显示)
                long HH = time / 3600;         // 小时分量
                // Example: time 3725 gives HH 1, mm (3725 - 3600) / 60 = 2 and ss 5, shown as
                // 01:02:05. D2 pads to at least two digits, so 100 hours prints as 100.
                long mm = (time - HH * 3600) / 60;    // 分钟分量
                long ss = time - HH * 3600 - mm * 60; // 秒分量
                tbTime.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", HH, mm, ss);
            }
            catch
            {
            }
            
        }

        private void OnGridDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch { }
        }

        private void OnWndClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hide is used rather than Close because a closed WPF window cannot be shown
                // again, and Instance is never rebuilt.
                Hide();
            }
            catch
            {
            }
        }

    }
}
