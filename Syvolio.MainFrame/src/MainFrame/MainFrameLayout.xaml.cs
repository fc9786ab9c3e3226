using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MainFrame.Module.AnchorTool.Features;
using Syvolio.MainFrame.Module.AnchorTool.MiniFeed;
using Syvolio.MainFrame.Module.AnchorTool.PhoneSource;
using Syvolio.MainFrame.Module.ModuleProtocal;
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Dispatcher;
using BelvaTra.WebViewCtrl;
using BelvaTra;

namespace Syvolio.MainFrame
{
  /// <summary>
  /// Interaction logic for MainFrameLayout.xaml
  /// </summary>
  public partial class MainFrameLayout : UserControl
  {
    private static minifeedWnd _miniFeedWnd;

    /// <summary>
    /// Once, as the start builds the main frame: the receivers of the windows the toolbar asks for
    /// by message, and the phone sources' connect state for the QR window.
    /// </summary>
    static MainFrameLayout()
    {
      ThDispatcher.Current.Register<ThMiniFeedMsg>(OnMiniFeedMsg);
      SyvolioQRCodeVm.Instance.init();
    }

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

    /// <summary>
    /// The mini feed window: made on the first message and shown again on each; its close button
    /// only hides it, and a window really closed is made anew.
    /// </summary>
    private static void OnMiniFeedMsg(ThMiniFeedMsg msg)
    {
      if (_miniFeedWnd == null)
      {
        _miniFeedWnd = new minifeedWnd { Owner = Application.Current.MainWindow };
        _miniFeedWnd.Closed += (s, e) => _miniFeedWnd = null;
      }
      _miniFeedWnd.Show();
      _miniFeedWnd.Activate();
    }
  }
}
