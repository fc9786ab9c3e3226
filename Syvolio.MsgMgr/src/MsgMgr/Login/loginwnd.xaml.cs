/*
 * Code-behind for the login window. The user can drag it by pressing the left mouse button
 * anywhere on it, and the close button closes it. Closing raises Closed, which LoginImpl uses to
 * forget the window so a new one can be opened.
 */
using BelvaTra.UILibrary.Wnd;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syvolio.MsgMgr.Login
{
    /// <summary>
    /// LoginWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWnd : SWWindow
    {
        public LoginWnd()
        {
            this.InitializeComponent();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            try
            {
                // DragMove throws unless the left button is down, which is why the state is
                // checked first.
                if (e.ButtonState == MouseButtonState.Pressed) 
                { 
                    this.DragMove(); 
                }
            }
            catch
            {
            }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch 
            {
            }
        }

        private void OnLoginClick(object sender, RoutedEventArgs e)
        {
        }
    }
}
