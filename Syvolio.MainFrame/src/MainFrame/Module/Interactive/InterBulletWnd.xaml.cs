/*
 * Two draggable WPF windows whose close buttons hide the window and post a ThBarrageAssiast
 * message through ThDispatcher. InterBulletWnd is kept as one shared instance bound to
 * InteractiveVM.Instance, and createWnd builds it on the UI thread. When it loads, it publishes
 * itself and its native handle to DataCenter and hooks its window messages. InterPopWnd only has
 * the drag and close behaviour.
 */
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MainFrame.Module.ModuleProtocal;
using Syvolio.MsgMgr.Info;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Wnd;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace Syvolio.MainFrame.Module.Interactive
{
    /// <summary>
    /// InterBulletWnd.xaml 的交互逻辑
    /// </summary>
    public partial class InterBulletWnd : SWWindow
    {
        /// <summary>
        /// Shared instance, created lazily by createWnd and only touched inside the UI dispatcher
        /// callback.
        /// </summary>
        static InterBulletWnd ins;

        /// <summary>
        /// Win32 mouse-move message id; the MK_ values are wParam key-state flags, and only
        /// MK_LBUTTON is tested.
        /// </summary>
        private const int WM_MOUSEMOVE = 0x0200;
        private const int MK_CONTROL = 0x0008;
        private const int MK_LBUTTON = 0x0001;
        private const int MK_MBUTTON = 0x0010;
        private const int MK_RBUTTON = 0x0002;
        private const int MK_SHIFT = 0x0004;
        private const int MK_XBUTTON1 = 0x0020;
        private const int MK_XBUTTON2 = 0x0040;

        public static void createWnd()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                if (ins == null)
                    ins = new InterBulletWnd();
                // Showing and then hiding forces the native window to be created so that Loaded
                // runs and registers the handle, without leaving the window on screen.
                ins.Show();
                ins.Hide();
            });
        }

        public InterBulletWnd()
        {
            DataContext = InteractiveVM.Instance;

            Initialized += (object s, EventArgs e) =>
            {

            };
            Loaded += (object s, RoutedEventArgs e) =>
            {
                WindowInteropHelper interopHelper = new WindowInteropHelper(this);
                DataCenter.Instance.iBulletScreenWnd = this;
                // The handle is stored as an int next to the window object for other DataCenter
                // users.
                DataCenter.Instance.iBulletScreenWndHandle = (int)interopHelper.Handle;
                HwndSource hwndSource = HwndSource.FromHwnd(interopHelper.Handle);
                if (hwndSource != null)
                {
                    hwndSource.AddHook(WndProc);
                }
                Hide();
            };
            //绘制
            InitializeComponent();
           
        }

        IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Leaving handled false lets WPF process every message normally, so this hook only
            // observes.
            handled = false;

            //当前没有正在使用的进程
            if (DataCenter.Instance.iGameInjectWnd == -1)
            {
                return IntPtr.Zero;
            }

            if (msg == WM_MOUSEMOVE)
            {
                //鼠标移动消息
                if ((int)wParam == MK_LBUTTON)
                {
                    // Reached only when wParam equals MK_LBUTTON exactly; left button plus Shift
                    // gives 0x0005 and skips this branch.
                    Win32.RECT lpRect = new Win32.RECT();
                    Win32.GetWindowRect(DataCenter.Instance.iGameInjectWnd, ref lpRect);
                }
            }
            return IntPtr.Zero;
        }

        private void OnGirdLButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws if the left button is not pressed, so that case is swallowed.
                DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void OnWndCloseBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hiding rather than closing keeps the shared instance reusable.
                Hide();
                ThDispatcher.Current.PostMessage(new ThBarrageAssiast());
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// InterPopWnd.xaml 的交互逻辑
    /// </summary>
    public partial class InterPopWnd : SWWindow
    {
        /// <summary>
        /// Unlike InterBulletWnd, it sets no DataContext, registers nothing with DataCenter and
        /// adds no message hook.
        /// </summary>
        public InterPopWnd()
        {
            InitializeComponent();
        }

        private void OnGirdLButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void OnWndCloseBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                Hide();
                ThDispatcher.Current.PostMessage(new ThBarrageAssiast());
            }
            catch
            {
            }
        }
    }
}
