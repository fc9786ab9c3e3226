/*
 * Builds a panel layout bound to the shared PanelLayoutVM, whose button calls StartObs on the
 * shared ObsManager.
 */
#pragma warning disable CS8618

using System.Windows;
using System.Windows.Controls;

namespace Syvolio.MainFrame.Module.AnchorPanel
{
    /// <summary>
    /// Interaction logic for ObsUnknowExitLayout.xaml
    /// </summary>
    public partial class ObsUnknowExitLayout : UserControl
    {
        public ObsUnknowExitLayout()
        {
            // DataContext is set before InitializeComponent, so bindings resolve against
            // PanelLayoutVM as soon as the elements are created.
            this.DataContext = PanelLayoutVM.Instance;
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Tools.ObsManager.Instance.StartObs();
        }
    }
}
