using BelvaTra.WebViewCtrl.Extend;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Auth;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MainFrame.Module.AnchorPanel.UI;
using Syvolio.MainFrame.Module.AnchorTool.BeautyModule.Business;
using Syvolio.MainFrame.Module.AnchorTool.BeautyModule.Data;
using Syvolio.MainFrame.Module.AnchorTool.BeautyModule.UI;
using Syvolio.MainFrame.Module.AnchorTool.Features;
using Syvolio.MainFrame.Module.AnchorTool.GameInject.Business;
using Syvolio.MainFrame.Module.AnchorTool.GameInject.Data;
using Syvolio.MainFrame.Module.AnchorTool.GameInject.UI;
using Syvolio.MainFrame.Module.AnchorTool.VideoInject;
using Syvolio.MainFrame.Module.AnchorTool.VideoInject.Business;
using Syvolio.MainFrame.Module.AnchorTool.VideoInject.Data;
using Syvolio.MainFrame.Module.AnchorTool.VideoInject.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UILibrary.Async;
using BelvaTra.WebViewCtrl;
using Syvolio.MainFrame.Module.AnchorPanel.UI.StreamSettings;
using Syvolio.MainFrame.Module.AnchorPanel.UserControls;
using static Syvolio.MainFrame.Module.AnchorPanel.UI.MessageAssist;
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
