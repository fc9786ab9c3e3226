using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MainFrame.Module.AnchorTool.Features;
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.WebViewCtrl;
using BelvaTra;

namespace Syvolio.MainFrame
{
  /// <summary>
  /// Interaction logic for MainFrameLayout.xaml
  /// </summary>
  public partial class MainFrameLayout : UserControl
  {
    public MainFrameLayout()
    {
      // Set before InitializeComponent so bindings created while the XAML loads resolve against
      // the shared panel view-model.
      DataContext = Module.AnchorPanel.PanelLayoutVM.Instance;
      InitializeComponent();
      this.SizeChanged += MainFrameLayout_Resize;
    }

    /// <summary>
    /// Shows exactly one of the two toolbars, chosen by width. The bound is inclusive: 1024
    /// device-independent pixels gives the compact toolbar and 1025 gives the full one. This runs
    /// on every SizeChanged, including the first layout pass.
    /// </summary>
    private void MainFrameLayout_Resize(object sender, EventArgs e)
    {
      if (this.ActualWidth <= 1024)
      {
        FeaturesNomal.Visibility = Visibility.Collapsed;
        FeaturesTiny.Visibility = Visibility.Visible;
      }
      else
      {
        FeaturesNomal.Visibility = Visibility.Visible;
        FeaturesTiny.Visibility = Visibility.Collapsed;
      }
    }
  }
}
