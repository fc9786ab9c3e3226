/*
 * Code-behind for a movable mini feed window that binds to the shared AnchorToolVM singleton and
 * keeps its feed list scrolled to the newest item whenever the view model raises
 * MiniFeedScrollEnd, unless the feed is paused. A filter panel, shown while bFilterConfigShow is
 * true, holds five toggles. Cancel reloads the toggles from the view model, and confirm copies
 * them into it and saves each one with Tools.setConfigValue.
 */
using BelvaTra.UILibrary.Wnd;
using Syvolio.MsgMgr;
using System.Windows;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.AnchorTool.MiniFeed
{
    /// <summary>
    /// minifeedWnd.xaml 的交互逻辑
    /// </summary>
    public partial class minifeedWnd : SWWindow
    {
        public minifeedWnd()
        {
            InitializeComponent();

            DataContext = AnchorToolVM.Instance;
            // The view model raises this event to ask the window to jump to the latest entry.
            AnchorToolVM.Instance.MiniFeedScrollEnd += ScrollToEnd;
        }

        private void OnGirdLButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left mouse button is not pressed, and the empty catch
                // swallows that.
                DragMove();
            }
            catch { }
        }

        private void OnWndCloseBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                // Resets the filter panel so it starts closed the next time the window is shown.
                AnchorToolVM.Instance.bFilterConfigShow = false;
                // The window is hidden rather than closed, so this same instance stays alive.
                Hide();
            }
            catch { }
        }

        private void cancel_btn_click(object sender, RoutedEventArgs e)
        {
            // Drops unsaved toggle changes by reloading the values last confirmed in the view
            // model.
            btn_filterFollow.IsChecked = AnchorToolVM.Instance.bMiniFeed_follow;
            btn_filterSub.IsChecked = AnchorToolVM.Instance.bMiniFeed_Sub;
            btn_filterGift.IsChecked = AnchorToolVM.Instance.bMiniFeed_Gift;
            btn_filterFan.IsChecked = AnchorToolVM.Instance.bMiniFeed_Fan;
            btn_filterShare.IsChecked = AnchorToolVM.Instance.bMiniFeed_Share;

            AnchorToolVM.Instance.bFilterConfigShow = false;
        }

        private void config_btn_click(object sender, RoutedEventArgs e)
        {
            AnchorToolVM.Instance.bMiniFeed_follow = btn_filterFollow.IsChecked.Value;
            AnchorToolVM.Instance.bMiniFeed_Sub = btn_filterSub.IsChecked.Value;
            AnchorToolVM.Instance.bMiniFeed_Gift = btn_filterGift.IsChecked.Value;
            AnchorToolVM.Instance.bMiniFeed_Fan = btn_filterFan.IsChecked.Value;
            AnchorToolVM.Instance.bMiniFeed_Share = btn_filterShare.IsChecked.Value;

            // Values are saved as bool.ToString(), which gives "True" or "False".
            Tools.setConfigValue("bMiniFeed_follow", AnchorToolVM.Instance.bMiniFeed_follow.ToString());
            Tools.setConfigValue("bMiniFeed_Sub", AnchorToolVM.Instance.bMiniFeed_Sub.ToString());
            Tools.setConfigValue("bMiniFeed_Gift", AnchorToolVM.Instance.bMiniFeed_Gift.ToString());
            Tools.setConfigValue("bMiniFeed_Fan", AnchorToolVM.Instance.bMiniFeed_Fan.ToString());
            Tools.setConfigValue("bMiniFeed_Share", AnchorToolVM.Instance.bMiniFeed_Share.ToString());

            AnchorToolVM.Instance.bFilterConfigShow = false;
        }

        private void filter_btn_click(object sender, RoutedEventArgs e)
        {
            AnchorToolVM.Instance.bFilterConfigShow = true;
        }

        public void ScrollToEnd()
        {
            try
            {
                // While paused, new items arrive but the view stays where the user left it.
                if (feedList != null && AnchorToolVM.Instance.bMiniFeed_pause == false)
                {
                    // With 5 items this selects index 4. An empty list gives -1, which makes the
                    // indexer below throw, and the catch swallows it.
                    feedList.SelectedIndex = feedList.Items.Count - 1;
                    feedList.ScrollIntoView(feedList.Items[feedList.SelectedIndex]);
                }
            }
            catch { }
        }


        private void OnFeedListBoxPreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
        }


        private void pause_btn_click(object sender, RoutedEventArgs e)
        {
            // ScrollToEnd reads this flag and stops auto-scrolling.
            AnchorToolVM.Instance.bMiniFeed_pause = true;
        }

        private void start_btn_click(object sender, RoutedEventArgs e)
        {
            AnchorToolVM.Instance.bMiniFeed_pause = false;
        }

        private void refresh_btn_click(object sender, RoutedEventArgs e)
        {
            AnchorToolVM.Instance.refreshMiniFeed();
        }
    }
}
