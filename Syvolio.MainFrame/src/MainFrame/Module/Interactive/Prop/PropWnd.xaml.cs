/*
 * Code-behind for a gift window that the user drags by its grid and closes by hiding it.
 */
using BelvaTra.UILibrary.Wnd;
using System;
using System.Windows;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.Interactive.Prop
{
    /// <summary>
    /// PropWnd.xaml 的交互逻辑
    /// </summary>
    public partial class PropWnd : SWWindow
    {
        public PropWnd()
        {
            InitializeComponent();

        }

        private void OnGirdLButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, so such errors are ignored.
                DragMove();
            }
            catch (Exception ex)
            {

            }
        }

        private void OnWndCloseBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hiding keeps the window object so it can be shown again.
                Hide();
            }
            catch (Exception ex)
            {

            }
        }
    }
}
