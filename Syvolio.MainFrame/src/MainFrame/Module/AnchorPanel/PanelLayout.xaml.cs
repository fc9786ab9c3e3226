/*
 * Code-behind for a panel control whose bindings all resolve against the shared PanelLayoutVM
 * singleton.
 */
using System.Windows.Controls;


namespace Syvolio.MainFrame.Module.AnchorPanel
{
    /// <summary>
    /// PanelLayout.xaml 的交互逻辑
    /// </summary>
    public partial class PanelLayout : UserControl
    {
        PanelLayoutVM _vm = null;
        public PanelLayout()
        {
            InitializeComponent();
            // Every PanelLayout instance binds to the same singleton, so state changed through one
            // panel shows in all of them.
            DataContext = _vm = PanelLayoutVM.Instance;
        }

    }
}
