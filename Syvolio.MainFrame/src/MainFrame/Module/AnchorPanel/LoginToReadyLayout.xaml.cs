/*
 * Builds a panel layout whose bindings all read the shared PanelLayoutVM instance; it has no logic
 * of its own.
 */
#pragma warning disable CS8618

namespace Syvolio.MainFrame.Module.AnchorPanel
{
    using MsgMgr.Info;
    /// <summary>
    /// Interaction logic for LoginToReadyLayout.xaml
    /// </summary>
    public partial class LoginToReadyLayout
    {
        PanelLayoutVM _vm;

        public LoginToReadyLayout()
        {
            this.InitializeComponent();
            this.DataContext = _vm = PanelLayoutVM.Instance;
        }

    }
}
