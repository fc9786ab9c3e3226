/*
 * Startup starts the message server before any module or window is set up, and OnExit blocks until
 * MsgServer.End finishes.
 */
using System.Threading.Tasks;
using System.Windows;
using Syvolio.MainFrame.Module.Interactive;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.Update;

namespace SyvolioPC
{
    /// <summary>
    /// 主程序入口：启动消息服务和各模块，显示主窗口，检查更新，启动媒体进程；退出时结束消息服务
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            MsgServer.Instance.DoStart();
            InteractiveVM.Register();
            MainWindow = new MainWindow();
            // The language id is stored after the main window is constructed and before it is
            // shown.
            DataCenter.Instance.sUILcid = Tools.getLanguange("lcid", DataCenter.Instance.sUILcid);
            MainWindow.Show();
            InterBulletWnd.createWnd();
            MainUP.Instance.ShowUpdate(false);
            MediaHost.Instance.Start();
        }

        /// <summary>
        /// Wait makes OnExit return only once End has completed.
        /// </summary>
        private void OnExit(object sender, ExitEventArgs e)
        {
            // 在线程池上等待，避免 End 的后续步骤排回正在等待的界面线程
            Task.Run(() => MsgServer.Instance.End()).Wait();
        }
    }
}
