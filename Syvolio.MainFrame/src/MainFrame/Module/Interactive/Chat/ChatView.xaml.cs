/*
 * Code-behind for a chat view that exposes one shared instance through the static Instancce
 * property.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvolio.MainFrame.Module.Interactive.Chat
{
    /// <summary>
    /// ChatView.xaml 的交互逻辑
    /// </summary>
    public partial class ChatView : UserControl
    {
        #region 隐藏代码
        /// <summary>
        /// Created when the class is first used; the public constructor still allows further
        /// instances.
        /// </summary>
        private static ChatView _instance = new ChatView();
        #endregion
        #region Instance
        public static ChatView Instancce
        {
            get { return _instance; }
        }
        #endregion

        public ChatView()
        {
            InitializeComponent();
        }

    }
}
