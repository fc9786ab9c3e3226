/*
 * Runs the dialog where a logged-in user edits the room title, language and game before going
 * live. ShowWnd fills the two pickers from the shared PanelLayoutVM lists and the current
 * MyLiveInfo values, and uses the static Instance to keep a single dialog open. Start validates
 * the inputs and animates its button with a 300 ms timer while the shared isPrepareToLive flag is
 * set. A background task then writes the chosen values back to MyLiveInfo and calls the caller's
 * callback to go live. Afterwards the dialog closes on the UI thread and the main process window
 * is brought to the front.
 */
#pragma warning disable CS8618

using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary.Wnd;
using Syvolio.MsgBox;
using Syvolio.MsgBox.Option;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.AnchorPanel
{
    public partial class InfoEditWnd : SWWindow
    {
        PanelLayoutVM _vm;
        /// <summary>
        /// The one open dialog, or null. ShowWnd refuses to open another while it is set. It is
        /// cleared on close, and also when Start hands over to the callback.
        /// </summary>
        internal static InfoEditWnd Instance = null;
        /// <summary>
        /// Read by a modal ShowWnd after ShowDialog returns. Only the Start path sets it to true.
        /// </summary>
        bool _isClickOk=false;

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Callback given to ShowWnd. Its bool result reports whether going live started: a false
        /// result, or no callback at all, clears isPrepareToLive.
        /// </summary>
        private funAct _act;

        public delegate bool funAct();

        //成为直播者弹窗显示
        public static bool ShowWnd(funAct? act = null,bool bModal=false)
        {
            //关闭约直播弹框
            PanelLayoutVM.Instance.isPrepareToLive = false;

            // Picker items are plain strings (game names and language values). Start looks the
            // entities up again by these strings.
            List<string> games = new List<string>();
            if (PanelLayoutVM.Instance.gameList!=null)
            {
                foreach (var item in PanelLayoutVM.Instance.gameList)
                {
                    games.Add(item.name);
                }
            }

            List<string> langs = new List<string>();
            if (PanelLayoutVM.Instance.langList != null)
            {
                foreach (var item in PanelLayoutVM.Instance.langList)
                {
                    langs.Add(item.value);
                }
            }

            // A second call returns false while a dialog exists, in both modal and non-modal mode.
            if (Instance != null)
            {
                return false;
            }

            // Set only on the modal path, copied from _isClickOk once ShowDialog returns.
            bool bRet = false;

            // The window is built on the UI thread; a modal call waits there until the dialog
            // closes. When the user is not logged in, nothing is shown.
            Action show = () =>
            {
                try
                {
                    if (LoginImpl.Instance.IsLogined())
                    {
                        var wnd = new InfoEditWnd();
                        Instance = wnd;
                        wnd._act = act;
                        wnd.channelTitle.Text = MyLiveInfo.Instance.sRoomTitle;
                        wnd.langList.sCodeText = MyLiveInfo.Instance.sLivingGameLanguage;
                        wnd.langList.ItemsSource = langs;
                        wnd.gameList.sCodeText = MyLiveInfo.Instance.sLivingGameType;
                        wnd.gameList.ItemsSource = games;
                        if (!bModal)
                        {
                            wnd.Show();
                        }
                        else
                        {
                            wnd.ShowDialog();
                            bRet = wnd._isClickOk;
                        }
                    }
                }
                catch(Exception ex)
                {
                    Logging.Impl.Exception(
                        String.Format("Exception: {0}", ex),
                       null);
                }

            };
            if (bModal)
            {
                DispatcherHelper.InvokeOnUI(show);
            }
            else
            {
                DispatcherHelper.InvokeOnUIAsync(show);
            }
            // A non-modal call that got past the Instance check returns true, even if the user
            // turns out not to be logged in. A modal call returns true only when Start was
            // pressed.
            return (bModal == false || bRet != false);
        }

        private System.Timers.Timer _time;



        private InfoEditWnd()
        {
            _time = new System.Timers.Timer();
            InitializeComponent();
            this.DataContext = _vm = PanelLayoutVM.Instance;
            // Owned by the main window, so it stays in front of it and minimizes with it.
            this.Owner = Application.Current.MainWindow;

            _time.Interval = 300;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler marshals
            // to the UI thread before touching startBtn.
            _time.Elapsed += (s, e) => {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    var text = Syvolio.MsgMgr.Tools.getLanguange("AnchorPanel_StartBtn", "Start");
                    if (_vm.isPrepareToLive)
                    {
                        // Appends iTickCount dots to the localized label. iTickCount runs 0, 1, 2,
                        // 3, 4 and the check after 4 resets it, so the label cycles from Start to
                        // Start.... in five 300 ms frames.
                        for (int i = 0; i < iTickCount; i++)
                        {
                            text = text + ".";
                        }

                        if (iTickCount++ > 3)
                        {
                            iTickCount = 0;
                        }
                        startBtn.Content = text;
                    }
                    else
                    {
                        // Once preparation ends, the plain label is restored and the timer stops
                        // itself.
                        startBtn.Content = text;
                        _time.Enabled = false;
                    }
                });
            };
        }
        /// <summary>
        /// Number of dots drawn on the next tick; it carries over between ticks.
        /// </summary>
        private int iTickCount = 0;

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // However the dialog closes, ShowWnd may open a new one afterwards.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Close alone would clear Instance through OnClosed. This handler also marks the dialog as
        /// not confirmed, so a modal ShowWnd returns false.
        /// </summary>
        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {

            }
            Instance = null;
            _isClickOk = false;
            return;
        }

        /// <summary>
        /// Lets the window be dragged by pressing anywhere on it. DragMove throws unless the left
        /// button is down, which the state check and the empty catch guard against.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the title, the language and the game in that order, and shows only the first
        /// empty one in an asynchronous error box. A null sCodeText (its dependency property has no
        /// default) throws inside the try, so the method returns false with no message.
        /// </summary>
        bool ValidVerify()
        {
            bool bVaild = false;
            string sMsg = "";

            try
            {

                if (channelTitle.Text.Length == 0)
                {
                    sMsg = "The name of room cannot be empty";
                }
                else if (langList.sCodeText.Length == 0)
                {
                    sMsg = "Please select a language";
                }
                else if (gameList.sCodeText.Length == 0)
                {
                    sMsg = "Please select a game";
                }
                else
                {
                    bVaild = true;
                }

                if (!bVaild && sMsg.Length > 0)
                {
                    MsgBox.Impl.ShowAsync(new MessageBoxOption
                    {
                        MsgText = sMsg,
                        IconVisible = true,
                        IconType = BoxIconType.Error,
                    });
                }

            }catch
            {
            }

            return bVaild;
        }



        /// <summary>
        /// isPrepareToLive is raised before validation and dropped again when validation fails, so
        /// a rejected start leaves it false.
        /// </summary>
        private void OnStartClick(object sender, RoutedEventArgs e)
        {
            #region 验证直播输入
            _vm.isPrepareToLive = true;
            if (!ValidVerify())
            {
                _vm.isPrepareToLive = false;
                return;
            }
            #endregion

            //定时器转动
            _time.Enabled = true;

            // The control values are read here on the UI thread because the background task below
            // must not touch the controls.
            string sLan = langList.sCodeText;
            string sGame = gameList.sCodeText;
            string sTittle = channelTitle.Text;

            //开始新线程
           Task.Factory.StartNew(async () =>
            {
                // The lambda has no await, so all of it runs on the started task's thread. An
                // exception anywhere in it lowers isPrepareToLive.
                try
                {
                    // 1.根据gameCode填充 roomType

                    // 查询语言
                    int lcid;
                    WorldLangEntity? lang = null;
                    // There is no break, so with duplicate values the last matching entry wins.
                    // With no match, the language id already in MyLiveInfo is kept.
                    foreach (var i in _vm.langList)
                    {
                        if (i.value == sLan)
                        {
                            lang = i;
                        }
                    }
                    lcid = lang != null ? lang.lcid : MyLiveInfo.Instance.iLivingLcid;

                    // 查询gamecode
                    GameEntity? game = null;
                    // Games are matched by name, and the last match wins. With no match, the room
                    // type already in MyLiveInfo is kept; for example, an empty game list leaves
                    // roomType unchanged.
                    foreach (var i in _vm.gameList)
                    {
                        if (i.name == sGame)
                        {
                            game = i;
                        }
                    }
                    long roomType = game != null ? game.id : MyLiveInfo.Instance.roomType;
                    MyLiveInfo.Instance.roomType = roomType;

                    // 设置房间名字 主播分类名字 
                    MyLiveInfo.Instance.sRoomTitle = sTittle;
                    MyLiveInfo.Instance.sLivingGameType = sGame;
                    MyLiveInfo.Instance.sLivingGameLanguage = sLan;

                    // 设置房间语言
                    MyLiveInfo.Instance.iLivingLcid = lcid;

                    // 2.直接开始预结束
                    _vm.isPrepareToLive = true;

                    // Cleared before the callback runs, so ShowWnd can open a new dialog while
                    // going live is still in progress.
                    InfoEditWnd.Instance = null;
                    // Set before the close below, so a modal ShowWnd sees true once ShowDialog
                    // returns, even if the callback then reports failure.
                    _isClickOk = true;
                    // The callback runs on the background task's thread, not the UI thread. Without
                    // one nothing goes live, so the preparing state is hidden again.
                    if (_act == null || !_act() )  //回调函数包含了preToLive
                    {
                       // 失败隐藏直播预备提示
                       _vm.isPrepareToLive = false; 
                    }
                }
                catch
                {
                    _vm.isPrepareToLive = false;
                }

                //定时器停止
                _time.Enabled = false;
                // Reached after success, failure and caught exceptions alike, so the timer stops
                // and the dialog closes in each case.
                InfoEditWnd.Instance = null;

                //关闭本窗口
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    this.Close();
                    ShowWindowAsync(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, 1);  //* 显示 * 
                    SetForegroundWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);  //* 将窗口放置最前端。 *
                });
            });
        }
    }
}
