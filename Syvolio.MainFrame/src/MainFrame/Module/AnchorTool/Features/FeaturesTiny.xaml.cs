/*
 * Compact features view that binds to the same AnchorToolVM singleton as the full layout.
 */
using System.Windows.Controls;

namespace Syvolio.MainFrame.Module.AnchorTool.Features
{
    /// <summary>
    /// FeaturesTiny.xaml 的交互逻辑
    /// </summary>
    public partial class FeaturesTiny : UserControl
    {
        public FeaturesTiny()
        {
            InitializeComponent();
            DataContext = AnchorToolVM.Instance;
        }
    }
}
