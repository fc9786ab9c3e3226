/*
 * Shows the update prompt over the shared update view model and lets the user start the update or
 * dismiss it, with behaviour picked by the update type. Type 3 is modal and mandatory: the close
 * button is hidden and a window-message hook swallows the system close command. Type 4 never
 * appears, because it starts the update and closes at once. Other types show modelessly, and the
 * window's own close paths bring the main window back to the front.
 */
using BelvaTra.Dispatcher;
using Syvolio.MsgMgr.Report;
using Zenterix.Update.Convert;
using Syvolio.Update.ViewModel;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Syvolio.Update
{
    /// <summary>
    /// Interaction logic for UpdateWindow.xaml
    /// </summary>
    public partial class UpdateWindow : Window
    {
        #region 
        private const Int32 WM_SYSCOMMAN = 0x112;
        private const Int32 SC_CLOSE = 0xF060;
        private int _iUpdateType = 0;

        public UpdateWindow(int iUpdateType)
        {
            InitializeComponent();
            UseLayoutRounding = true;
            this.DataContext = UpdateViewModel.Instance;
            _iUpdateType = iUpdateType;
            // Runs each time the window becomes visible, so a type 3 window never shows its close
            // button.
            this.IsVisibleChanged += (sender, args) =>
            {
                if ((bool)args.NewValue)
                {
                    if(_iUpdateType == 3)
                    {
                        ClsBtn.Visibility = Visibility.Hidden;
                    }
                }
            };

            // The native handle exists only once the source is initialized, so the hook cannot be
            // attached earlier in the constructor.
            this.SourceInitialized += (sender, args) =>
            {
                var source = HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle);
                source.AddHook(WpfHandleWinowMsg);
            };
        }

        public IntPtr WpfHandleWinowMsg(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            //屏蔽ALT+F4
            if (msg == WM_SYSCOMMAN && (Int32)wParam == SC_CLOSE)
            {
                // Marking the message handled blocks the default close, so Alt+F4 and the system
                // menu Close do nothing for type 3.
                if (_iUpdateType == 3)
                    handled = true;
            }

            return IntPtr.Zero;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws if the left button is no longer down, hence this check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {


            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {


            }
        }

        public new void Close()
        {
            base.Close();
            // Toggling Topmost on and off raises the main window above others without leaving it
            // pinned on top.
            Application.Current.MainWindow.ShowActivated = true;
            Application.Current.MainWindow.Topmost = true;
            Application.Current.MainWindow.Topmost = false;
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The click event is reported only when a different version is offered, and the
                // update runs either way.
                if (UpdateViewModel.Instance.CurrentVersion != UpdateViewModel.Instance.UpdateVersion)
                    ReportModule.Hillsee.HiiseeEventWithPropParam("usr/click/update", "有新版本用户点击确认升级", new List<Tuple<string, string>> {
                    new ("oldversion",UpdateViewModel.Instance.CurrentVersion),
                    new ("newversion",UpdateViewModel.Instance.UpdateVersion) });

                MainUP.Instance.ExecUpdate();
                Close();
            }
            catch (Exception)
            {


            }
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public void ShowWnd()
        {
            if (_iUpdateType == 3)
                ShowDialog();
            else if (_iUpdateType == 4)
            {
                this.Hide();
                MainUP.Instance.ExecUpdate();
                Close();
            }
            else
            {
                Show();
                Application.Current.MainWindow.ShowActivated = true;
            }
        }

        #endregion
    }
}
