/*
 * Shows the anchor tool view and binds it to the view model returned by AnchorToolVM.Instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvolio.MainFrame.Module.AnchorTool
{
    /// <summary>
    /// AnchorToolLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorToolLayout : UserControl
    {
        public AnchorToolLayout()
        {
            InitializeComponent();
            // Each new view binds to AnchorToolVM.Instance.
            this.DataContext = AnchorToolVM.Instance;
        }
    }
}
