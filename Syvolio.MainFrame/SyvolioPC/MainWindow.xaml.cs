/*
 * Builds the main window and puts the shared top-list and chat views into their host controls once
 * the window's XAML is loaded.
 */
using System.Windows;
using Syvolio.MainFrame.Module.Interactive.Chat;
using Syvolio.MainFrame.Module.Interactive.TopList;

namespace SyvolioPC
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // 排行榜和聊天是单例视图，在界面线程上第一次取用
            TopListHost.Content = TopListView.Instancce;
            ChatHost.Content = ChatView.Instancce;
        }
    }
}
