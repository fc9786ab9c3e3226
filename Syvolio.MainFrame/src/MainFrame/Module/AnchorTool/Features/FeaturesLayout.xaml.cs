/*
 * Code-behind for the features panel, bound to the AnchorToolVM singleton. Building the control
 * swaps in a new hidden FeaturesWnd on the singleton; loading it creates that window's web content
 * and reads the multiplatform-icon setting, and unloading destroys the web content again, so the
 * embedded page exists only while the panel is in the visual tree.
 */
using Syvolio.MsgMgr;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.AnchorTool.Features
{
    /// <summary>
    /// FeaturesLayout.xaml 的交互逻辑
    /// </summary>
    public partial class FeaturesLayout : UserControl
    {
        public FeaturesLayout()
        {
            InitializeComponent();
            DataContext = AnchorToolVM.Instance;
            // Each FeaturesLayout built replaces the window held by the singleton, and closes the
            // one it held (through Window.Close, as FeaturesWnd.Close only hides).
            ((Window)AnchorToolVM.Instance.featuresWnd)?.Close();
            // The fresh window starts hidden; the view model shows it later.
            AnchorToolVM.Instance.featuresWnd = new FeaturesWnd();
            AnchorToolVM.Instance.featuresWnd.Owner = Window.GetWindow(this);
            AnchorToolVM.Instance.featuresWnd.Hide();
            // Web content creation is deferred to Loaded rather than done in the constructor.
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            AnchorToolVM.Instance.featuresWnd?.CreateWeb();

            // A missing or unparsable setting leaves the flag false, so the icon stays visible.
            string sNotShow = Tools.getConfigValue("NotShowMultiplatforNewIco");
            bool bNotshow = false;
            bool.TryParse(sNotShow, out bNotshow);
            AnchorToolVM.Instance.bNotShowMultiplatforNewIco = bNotshow;
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with CreateWeb in OnLoaded; the window itself is kept and reused on the next
            // load.
            AnchorToolVM.Instance.featuresWnd?.DestroyWeb();
        }

        private void OnMultiplatformStreamClick(object sender, MouseButtonEventArgs e)
        {
            // Routes the click through the same command as the bound controls, using the
            // command-key string.
            AnchorToolVM.Instance?.AnchorToolCommand.Execute("Features_MultiplatformStream");
        }

    }
}
