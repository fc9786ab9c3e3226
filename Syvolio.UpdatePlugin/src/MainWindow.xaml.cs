/*
 * Shows update progress and drives the update flow. Impl calls Init, which creates the view model
 * and hooks its download, decompression and failure callbacks, then ShowWindow. ShowWindow waits
 * for ImageHelper to load the images and then either shows the window or, for update type 4,
 * starts the update without any window. In the shown case the Window_Loaded handler applies the
 * images and starts the update on a task. Callbacks from that work reach the controls through
 * Dispatcher.BeginInvoke. The system close command is swallowed, so closing is left to
 * CloseButton_Click, which asks for confirmation while downloading.
 */
using ZENTERIX;
using Syvolio.UpdatePlugin.Ui;
using Syvolio.UpdatePlugin.ViewModel;
using System;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Application = System.Windows.Application;

namespace Syvolio.UpdatePlugin
{
    public partial class MainWindow : Window
    {
        public string sUpdateBaseInfo { get; set; } = "";
        public string sSrcVersion { get; set; } = "";

        private UpdateVM _updateVm;

        /// <summary>
        /// The Win32 WM_SYSCOMMAND message and its SC_CLOSE command value.
        /// </summary>
        private const int WM_SYSCOMMAN = 0x0112;
        private const int SC_CLOSE = 0xF060;

        public MainWindow()
        {
            InitializeComponent();
            // The window handle exists only from SourceInitialized on, so the message hook is
            // attached there rather than directly in the constructor.
            SourceInitialized += (sender, args) =>
            {
                HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(WpfHandleWinowMsg);
            };
        }

        /// <summary>
        /// Marks system close commands, such as Alt+F4 or the title bar close button, as handled so
        /// the window stays open; every other message passes through.
        /// </summary>
        public IntPtr WpfHandleWinowMsg(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAN && (int)wParam == SC_CLOSE)
            {
                handled = true;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Must run before ShowWindow, whose background path calls _updateVm directly;
        /// Window_Loaded skips starting the update while it is null.
        /// </summary>
        internal void Init(string sBaseInfo, string sVersion)
        {
            _updateVm = new UpdateVM(sBaseInfo, sVersion);
            // The progress callbacks are assigned, replacing any earlier ones, while the failure
            // handler is added with +=.
            _updateVm._upFlow.DownloadProgressChangedAct = _downloadProgressChangedEvent;
            _updateVm._upFlow.UncompressProgressChangedAct = _uncompressProgressChangedEvent;
            _updateVm._upFlow.UpdateFailedEventHandler += _onUpdateFailedEvent;
            DataContext = _updateVm;
        }

        private void _onUpdateFailedEvent(UpdateFlow.ErrorType type, string errorMsg)
        {
            // The failure can be raised from the update's worker thread, so the label is set
            // through the dispatcher.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    FailedReasonLabel.Content = errorMsg;
                }
                catch (Exception)
                {
                }
            }));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _replaceResource();
                if (_updateVm != null)
                {
                    _onStartUpdateBtnClick(null, null);
                }
            }
            catch (Exception)
            {
            }
        }

        private void _replaceResource()
        {
            // The images are frozen, so they can be assigned on the UI thread even though a worker
            // thread loaded them; an id that returns null leaves that control without an image.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                BK_Image.ImageSource = ImageHelper.Instance.QueryImage("ResUpdateBk");
                UpdateBtn.Icon = ImageHelper.Instance.QueryImage("Res_UpdateBtnNormal");
                UpdateBtn.HoverIcon = ImageHelper.Instance.QueryImage("Res_UpdateBtnHover");
                UpdateBtn.PushIcon = ImageHelper.Instance.QueryImage("Res_UpdateBtnPushed");
                RetryBtn.Icon = ImageHelper.Instance.QueryImage("Res_RetryBtnNor");
                RetryBtn.HoverIcon = ImageHelper.Instance.QueryImage("Res_RetryBtnHover");
                RetryBtn.PushIcon = ImageHelper.Instance.QueryImage("Res_RetryBtnpushed");
                CloseBtn.NormalImage = ImageHelper.Instance.QueryImage("Res_CloseBtn");
                CloseBtn.HoverImage = ImageHelper.Instance.QueryImage("Res_CloseBtnHover");
                CloseBtn.PushedImage = ImageHelper.Instance.QueryImage("Res_CloseBtnPushed");
                CloseBtn.DisabledImage = ImageHelper.Instance.QueryImage("Res_CloseBtn");
                NewVersionImg.Source = ImageHelper.Instance.QueryImage("ResNewVersionIcon");
                UFImg.Source = ImageHelper.Instance.QueryImage("ResUpdateFinishedIcon");
                IKnowBtn.Icon = ImageHelper.Instance.QueryImage("ResIKnowBtnNormal");
                IKnowBtn.HoverIcon = ImageHelper.Instance.QueryImage("ResIKnowBtnHover");
                IKnowBtn.PushIcon = ImageHelper.Instance.QueryImage("ResIKnowBtnPushed");
            }));
        }

        private void _uncompressProgressChangedEvent(double percentdown)
        {
            SetUIUnCompressProgress(percentdown);
        }

        private void _downloadProgressChangedEvent(long cur, long max)
        {
            SetUIProgress(cur, max);
        }

        private void _onStartUpdateBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Called from a UI handler outside any task, TaskScheduler.Current is the default
                // thread-pool scheduler, so StartUpdate does not block the UI thread.
                Task.Factory.StartNew(() =>
                {
                    _updateVm.StartUpdate();
                }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Current);
            }
            catch (Exception)
            {
            }
        }

        private void SetUIProgress(long curBytes, long totalBytes)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    UpdateProgress.Maximum = totalBytes;
                    UpdateProgress.Value = curBytes;
                    // For example, 5,000,000 of 20,000,000 bytes gives 25 and shows "Downloading
                    // the latest version 25%"; a total of 0 gives NaN or infinity in this
                    // floating-point division instead of an exception.
                    var percent = (double)curBytes / totalBytes * 100d;
                    UpdateTips.Content = $"Downloading the latest version {percent:F0}%";
                }
                catch (Exception)
                {
                }
            }));
        }

        private void SetUIUnCompressProgress(double done)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    UpdateProgress.Value = done;
                    UpdateProgress.Maximum = 100d;
                    // done is on a 0 to 100 scale; values up to 0.1 show the start message instead
                    // of a number.
                    UpdateTips.Content = done > 0.1 ? $"Decompressed {done}%" : "Start decompressed files...";
                }
                catch (Exception)
                {
                }
            }));
        }

        #region 窗口消息处理函数
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove is only allowed while the left button is down, which this check ensures.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Confirmation is asked only during the download step; in any other step, or with
                // no view model, the window closes at once and Impl's Closed handler ends the
                // process.
                if (_updateVm != null && _updateVm.curStep == UpdateVM.UpdateStep.UPDATE_STEP_DOWNLOAD)
                {
                    if (MessageBox.Show("Updating, do you want to interrupt?", "Notice", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }
                Close();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        internal async void ShowWindow(int iUpdateType)
        {
            // Images are fully loaded before the window is shown, so Window_Loaded finds them when
            // it applies them.
            await ImageHelper.Instance.Init();
            if (iUpdateType != 4)
            {
                Show();
            }
            else
            {
                // The window is never shown for this type, so Window_Loaded does not run and the
                // update has to be started here.
                Task.Factory.StartNew(() =>
                {
                    _updateVm.StartUpdate();
                }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Current);
            }
        }
    }
}
