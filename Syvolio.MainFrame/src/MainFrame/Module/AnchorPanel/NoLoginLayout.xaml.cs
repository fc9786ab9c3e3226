/*
 * Builds a panel layout bound to the shared PanelLayoutVM. A mouse click asks LoginImpl to open
 * its login window, owned by the window that hosts this layout.
 */
#pragma warning disable CS8618

using Syvolio.MsgMgr.Login;
using System.Windows;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.AnchorPanel
{
    /// <summary>
    /// Interaction logic for NoLoginLayout.xaml
    /// </summary>
    public partial class NoLoginLayout 
    {
        PanelLayoutVM _vm;

        public NoLoginLayout()
        {
            this.InitializeComponent();
            this.DataContext = _vm = PanelLayoutVM.Instance;
        }

        private void OnLoginClick(object sender, MouseButtonEventArgs e)
        {
            // Window.GetWindow returns null while the layout is not yet inside a window.
            LoginImpl.Instance.ShowLoginWnd(Window.GetWindow(this));
        }
    }
}
