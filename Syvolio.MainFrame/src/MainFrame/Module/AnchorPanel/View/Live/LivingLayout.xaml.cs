/*
 * Code-behind for the live panel: it binds to the shared PanelLayoutVM singleton, reacts to login
 * events and builds share links for the current room. When the view model raises its room-info
 * event, the language and game lists are fetched in turn, and for an anchor without a room the
 * setup window opens. Logout closes that window, and login success starts ObsManager. The share
 * handlers write the chosen button and link into the view model, the copy button puts that link on
 * the clipboard, and the social buttons open a share page in the default browser.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Diagnostics;
using System.Threading;
using System.Timers;

using Syvolio.IPC;

using BelvaTra.UILibrary;
using BelvaTra.Dispatcher;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MsgMgr.Info;
using System.Web;
using System.Windows.Media.Animation;

namespace Syvolio.MainFrame.Module.AnchorPanel.View.Live
{
    /// <summary>
    /// LivingLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LivingLayout : UserControl
    {
        /// <summary>
        /// Set from InfoEditWnd.Instance in OnLogout and read only there.
        /// </summary>
        private InfoEditWnd _infoEditWnd;

        /// <summary>
        /// Shared singleton view model that is also the DataContext, so bindings and these handlers
        /// work on the same instance.
        /// </summary>
        private PanelLayoutVM _vm;
        private HwndSource hwndSource;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so any UI work from it must
        /// be marshalled, as the handler below does with DispatcherHelper.
        /// </summary>
        System.Timers.Timer _tm;

        public LivingLayout()
        {
            _tm = new System.Timers.Timer();
            InitializeComponent();
            // Any exception during setup is swallowed, so the control still appears but may lack
            // its DataContext or event hookups.
            try
            {
                this.DataContext = this._vm = PanelLayoutVM.Instance;
                InitActions();
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler((s, e) =>
                {
                    try
                    {
                        bool bIsVisible = false;
                        // TryParse leaves bIsVisible false if NewValue cannot be parsed, so the timer is
                        // only started when the control becomes visible.
                        bool.TryParse(e.NewValue.ToString(), out bIsVisible);
                        {
                            // Runs on every visibility change, on hiding as well as on showing;
                            // the width grows by 10 and is at once put back, so the main window's
                            // size ends unchanged.
                            System.Windows.Application.Current.MainWindow.Width += 10;
                            System.Windows.Application.Current.MainWindow.Width -= 10;
                        }
                        // The Enabled check makes later showings do nothing once the timer is
                        // running.
                        if (bIsVisible && !_tm.Enabled)
                        {
                            _tm.Enabled = true;
                        }
                    }
                    catch { }
                });
                // Ticks every 1500 ms; AutoReset keeps its default of true, so it keeps ticking
                // once enabled.
                _tm.Interval = 1500;
                _tm.Elapsed += delegate (object s, System.Timers.ElapsedEventArgs e)
                {
                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                    });
                };

            }
            catch { }

        }


        /// <summary>
        /// Subscribes to the view model and login singletons; each LivingLayout that is created
        /// adds its own handlers.
        /// </summary>
        private void InitActions()
        {
            _vm.EventLoginRoomInfoUpdate += new EventHandler<bool>(OnLoginRoomInfoUpdate);
            Syvolio.MsgMgr.Login.LoginImpl.Instance.EventLogout += OnLogout;
            // An anonymous delegate is used here, so this subscription cannot be removed later by
            // reference.
            Syvolio.MsgMgr.Login.LoginImpl.Instance.EventLoginSuccess += delegate (object s, KeyValuePair<string, long> e)
            {
                Syvolio.MainFrame.Module.AnchorPanel.Tools.ObsManager.Instance.StartObs();
            };
        }

        private void OnLogout(object sender,long e)
        {
            try
            {
                // The setup dialog opened through InfoEditWnd.ShowWnd, if one is open, closes on
                // logout.
                _infoEditWnd = InfoEditWnd.Instance;
                if (_infoEditWnd != null)
                {
                    _infoEditWnd.Close();
                }
            }
            catch (Exception er)
            {
                // The error is logged, not rethrown, so other subscribers to EventLogout still
                // run.
                BelvaTra.Log.Logging.Impl.Exception(string.Format("Exception: {0}", er), null);
            }
        }

        /// <summary>
        /// async void: the event's raiser regains control at the first await, and errors reach only
        /// the catch below. The two requests run one after the other, not in parallel.
        /// </summary>
        private async void OnLoginRoomInfoUpdate(object sender, bool isAnchor)
        {

            try
            {
                //语言列表
                StreamFunc.ServerRsp ret = await StreamFunc.GetLiveLangList();
                // A non-zero iRetCode is logged, and shown only if it has a description, but
                // execution goes on and the list is still assigned below.
                if (ret.iRetCode != 0)
                {
                    BelvaTra.Log.Logging.Impl.Info("GetLiveLangList() failed", null);

                    if (ret.sDesc != "")
                    {

                        Syvolio.MsgBox.Impl.ShowAsync(new Syvolio.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = ret.sDesc,
                            IconVisible = true,
                            IconType = Syvolio.MsgBox.Option.BoxIconType.ERROR,
                        });
                    }


                }
                // as yields null when rsp is not a List<WorldLangEntity>, so a failed request can
                // leave langList null.
                _vm.langList = ret.rsp as List<WorldLangEntity>;

                //获取游戏列表
                StreamFunc.ServerRsp ret2 = await StreamFunc.GetGameList();
                if (ret2.iRetCode != 0)
                {
                    BelvaTra.Log.Logging.Impl.Info("GetGameCategoryList() failed", null);

                    if (ret2.sDesc != "")
                    {

                        Syvolio.MsgBox.Impl.ShowAsync(new Syvolio.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = ret2.sDesc,
                            IconVisible = true,
                            IconType = Syvolio.MsgBox.Option.BoxIconType.ERROR,
                        });
                    }
                }
                _vm.gameList = ret2.rsp as List<GameEntity>;

                //请求语言和标签服务器返回后，显示房间详情窗口
                if ((_vm.gameList != null && _vm.LiveInfo.lRoomId == 0 && isAnchor))
                {
                    InfoEditWnd.ShowWnd(_vm.preToLive, false);
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("Exception: {0}", e), null);
            }
        }

        /// <summary>
        /// Hovering the share image collapses the extra code section and preselects the live-page
        /// link built from the room id and the UI language.
        /// </summary>
        private void ShareImage_MouseEnter(object sender, MouseEventArgs e)
        {
            _vm.bShowMoreShareCode = false;
            _vm.iSelectShareBtn = PanelLayoutVM.SelectShareBtnType.SHARE_LIVE_BTN;
            _vm.sShareUrl = string.Format("https://www.syvolio.tv/live/{0}?_lang={1}", MyLiveInfo.Instance.lRoomId, DataCenter.Instance.sUILcid);
        }
        /// <summary>
        /// Same steps as the overload above, for mouse-button event args.
        /// </summary>
        private void ShareImage_MouseEnter(object sender, MouseButtonEventArgs e)
        {
            _vm.bShowMoreShareCode = false;
            _vm.iSelectShareBtn = PanelLayoutVM.SelectShareBtnType.SHARE_LIVE_BTN;
            _vm.sShareUrl = string.Format("https://www.syvolio.tv/live/{0}?_lang={1}", MyLiveInfo.Instance.lRoomId, DataCenter.Instance.sUILcid);
        }

        /// <summary>
        /// Same steps again, for routed event args.
        /// </summary>
        private void ShareImage_MouseEnter(object sender, RoutedEventArgs e)
        {
            _vm.bShowMoreShareCode = false;
            _vm.iSelectShareBtn = PanelLayoutVM.SelectShareBtnType.SHARE_LIVE_BTN;
            _vm.sShareUrl = string.Format("https://www.syvolio.tv/live/{0}?_lang={1}", MyLiveInfo.Instance.lRoomId, DataCenter.Instance.sUILcid);
        }

        /// <summary>
        /// Unlike hovering, this leaves bShowMoreShareCode as it is.
        /// </summary>
        private void LivingShare_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _vm.iSelectShareBtn = PanelLayoutVM.SelectShareBtnType.SHARE_LIVE_BTN;
            _vm.sShareUrl = string.Format("https://www.syvolio.tv/live/{0}?_lang={1}", MyLiveInfo.Instance.lRoomId, DataCenter.Instance.sUILcid);
        }

        private void PlayerShare_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _vm.iSelectShareBtn = PanelLayoutVM.SelectShareBtnType.SHARE_PLAY_BTN;
            // The player link is the room's embed page with no language parameter; room 42 gives a
            // path ending in /embed/42.
            _vm.sShareUrl = string.Format("https://www.syvolio.tv/embed/{0}", MyLiveInfo.Instance.lRoomId);
        }

        private void NomalCodeShare_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _vm.iSelectShareBtn = PanelLayoutVM.SelectShareBtnType.SHARE_NOMAL_CODE_BTN;
            // An iframe snippet that wraps the same embed page and fills its container, for
            // pasting into a web page.
            _vm.sShareUrl = string.Format("<iframe src=\"https://www.syvolio.tv/embed/{0}\" frameborder=\"0\" scrolling=\"false\" allow=\"fullscreen\" allowfullscreen=\"true\" width=\"100%\" height=\"100%\" ></iframe>", MyLiveInfo.Instance.lRoomId);
        }

        private void CopyUrlToClipBoardBtn(object sender, RoutedEventArgs e)
        {
            // sShareUrl is "" until a share button has set it.
            if (_vm.sShareUrl.Length > 0)
            {
                // Copies whichever link or snippet the last share button selected, then confirms
                // with a localized message box.
                Clipboard.SetText(_vm.sShareUrl);
                Syvolio.MsgBox.Impl.ShowAsync(new Syvolio.MsgBox.Option.MessageBoxOption
                {
                    MsgText = Syvolio.MsgMgr.Tools.getLanguange("Share_Share_CopiedSuccessfully", "Successfully Copied"),
                    CancelVisible = false,
                });
            }
        }

        private void ShowMoreShareCodeClicked(object sender, RoutedEventArgs e)
        {

            // Toggles the extra share-code section each time it is clicked.
            _vm.bShowMoreShareCode = !_vm.bShowMoreShareCode;
        }

        private void ShareToFaceBookClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each social button URL-encodes the room link into that service's share address
                // and opens it with UseShellExecute so the default browser handles it; any
                // exception is ignored.
                string url = string.Format("https://www.facebook.com/sharer/sharer.php?app_id=YOUR_FACEBOOK_APP_ID&u={0}", HttpUtility.UrlEncode(string.Format("https://www.syvolio.tv/live/{0}?_lang={1}", MyLiveInfo.Instance.lRoomId, DataCenter.Instance.sUILcid)));
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception exe) { }
        }

        private void ShareToTwitterClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The URL and the text are encoded separately; the text is the nickname, the
                // localized "live" word, businessType and the tagline, joined by spaces, and the
                // encoded URL starts with a space.
                string url = string.Format("https://twitter.com/intent/tweet?url={0}&text={1}", HttpUtility.UrlEncode(string.Format(" https://www.syvolio.tv/live/{0}?_lang={1}&source=&data=&app_absent=", MyLiveInfo.Instance.lRoomId, DataCenter.Instance.sUILcid)), HttpUtility.UrlEncode(string.Format("{0} {1} {2} {3}", MyLiveInfo.Instance.sNick, Syvolio.MsgMgr.Tools.getLanguange("Share_Share_Is_Living", "Live"), MyLiveInfo.Instance.businessType,Syvolio.MsgMgr.Tools.getLanguange("Share_Share_Find_InFinite_At_SyvolioTV", "Find infinite splendor at Syvolio TV"))));
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception exe) { }
        }

        private void ShareToSocialLineClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // This share uses the bare room link, with no language parameter.
                string url = string.Format("https://social-plugins.line.me/lineit/share?url={0}", HttpUtility.UrlEncode(string.Format("https://www.syvolio.tv/live/{0}", MyLiveInfo.Instance.lRoomId)));
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception exe) { }
        }

        private void ShareToWaMeClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // This service takes a single text parameter, so the nickname, tagline and room
                // link are all packed into it.
                string url = string.Format("https://wa.me/?text={0}", HttpUtility.UrlEncode(string.Format("{0} {1} {2} {3}  https://www.syvolio.tv/live/{4}?_lang={5}&source=&data=&app_absent=", MyLiveInfo.Instance.sNick, Syvolio.MsgMgr.Tools.getLanguange("Share_Share_Is_Living", "Live"), MyLiveInfo.Instance.businessType, Syvolio.MsgMgr.Tools.getLanguange("Share_Share_Find_InFinite_At_SyvolioTV", "Find infinite splendor at Syvolio TV"), MyLiveInfo.Instance.lRoomId, DataCenter.Instance.sUILcid)));
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception exe) { }
        }
    }
}
