/*
 * Serves as the shared view model for the anchor's feature panel. It tracks login state, whether
 * the restream and PickMe entries may be shown, and which third-party restream targets are
 * switched on, and it runs the mini-feed of follows, gifts, fans, subscriptions and shares. Login
 * and room-info events start two server requests whose replies set the permission and platform
 * flags, and server pushes update the same flags later. One command turns a string parameter into
 * a page in the shared features window, a posted thread message or a launched address. Producers
 * queue feed items in five locked caches; a 150 ms timer moves a few per tick into the bound
 * collection on the UI dispatcher, capped at 500, while a 10 s timer ages every item.
 */
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.NetService;
using BelvaTra.NetService.Net;
using BelvaTra.UILibrary.Helper;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorTool.Features;
using Syvolio.MainFrame.Module.AnchorTool.MiniFeed;
using Syvolio.MainFrame.Module.AnchorTool.PhoneSource;
using Syvolio.MainFrame.Module.ModuleProtocal;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Syvolio.MsgMgr.Report;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Wup;

namespace Syvolio.MainFrame.Module.AnchorTool
{
    /// <summary>
    /// Push handlers and timer handlers read and write through Instance rather than through this,
    /// so they act on the lazily created shared object.
    /// </summary>
    class AnchorToolVM : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode is thread-safe. The first read of Instance, from any
        /// thread, runs the constructor exactly once, and that run hooks the events and starts both
        /// feed timers.
        /// </summary>
        private static readonly Lazy<AnchorToolVM> lazy = new Lazy<AnchorToolVM>(() => new AnchorToolVM());
        public static AnchorToolVM Instance
        {
            get => lazy.Value;
        }
        /// <summary>
        /// Taken from MyLiveInfo.Instance when the object is built; this is an auto-property, so
        /// assigning a new value raises no change notification.
        /// </summary>
        public MyLiveInfo LiveInfo { get; set; } = MyLiveInfo.Instance;

        /// <summary>
        /// Every read returns SyvolioQRCodeVm.Instance, so bindings and OnClickToPhoneSource work
        /// on the same QR view model.
        /// </summary>
        public SyvolioQRCodeVm qrCodeVm
        {
            get
            {
                return SyvolioQRCodeVm.Instance;
            }
        }

        /// <summary>
        /// Show_Nolgin is the starting value and is restored by OnLogout; OnLogin sets Show_Login.
        /// </summary>
        public enum EShowMode
        {
            Show_Login = 0,
            Show_Nolgin = 1,
        }

        /// <summary>
        /// Built once at construction. The literal %UA% token is kept as it stands and the
        /// executing assembly's four-part version is appended, so version a.b.c.d yields "%UA%
        /// SyvolioPC/a.b.c.d".
        /// </summary>
        private string _userAgent = "%UA% SyvolioPC/" + Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public string userAgent
        {
            get { return _userAgent; }
            set { Set(ref _userAgent, value); }
        }

        private EShowMode _showMode = EShowMode.Show_Nolgin;

        public EShowMode showMode
        {
            get { return _showMode; }
            set { Set(ref _showMode, value); }
        }

        /// <summary>
        /// Set from the checkBlackWhiteList reply in ReqShowMultiplatform and cleared on logout.
        /// The token-failure push shows its dialog only while this is true.
        /// </summary>
        private bool _showMultiplatformStream = false;
        public bool showMultiplatformStream
        {
            get { return _showMultiplatformStream; }
            set { Set(ref _showMultiplatformStream, value); }
        }

        /// <summary>
        /// Comes from the same permission reply as showMultiplatformStream, under the PickMe
        /// function ID, and is also cleared on logout.
        /// </summary>
        private bool _showPickMe = false;
        public bool showPickMe
        {
            get { return _showPickMe; }
            set { Set(ref _showPickMe, value); }
        }


        private bool _bNotShowMultiplatforNewIco = false;
        /// <summary>
        /// Works as a sticky flag. Once any restream target is on, it can no longer go back to
        /// false.
        /// </summary>
        public bool bNotShowMultiplatforNewIco
        {
            get { return _bNotShowMultiplatforNewIco; }
            set
            {
                //当逻辑设置后，不允许取消，除非关掉服务
                if(!value)
                {
                    // Example: with bTwitchEnable true, assigning false stores true instead. Only
                    // when all three target flags are false does false go through.
                    if(bFaceBookEnable || bTwitchEnable || bYoutobeEnable)
                    {
                        Set("bNotShowMultiplatforNewIco", ref _bNotShowMultiplatforNewIco, true);
                        return;
                    }
                }
                Set("bNotShowMultiplatforNewIco", ref _bNotShowMultiplatforNewIco, value);
            }
        }

        private List<ThirdPartyCongfig> _vThirdPartyConfig = new List<ThirdPartyCongfig>();
        private List<ThirdPartyCongfig> vThirdPartyConfig
        {
            get
            {
                return _vThirdPartyConfig;
            }
            set
            {
                Set(nameof(ThirdPartyCongfig), ref _vThirdPartyConfig, value);
            }
        }

        private bool _bFaceBookEnable = false;
        /// <summary>
        /// Assigning true also sets bNotShowMultiplatforNewIco, which then stays true while this
        /// flag is on. Assigning false leaves the icon flag unchanged.
        /// </summary>
        public bool bFaceBookEnable
        {
            get { return _bFaceBookEnable; }
            set
            {
                Set("bFaceBookEnable", ref _bFaceBookEnable, value);
                if(value)
                {
                    bNotShowMultiplatforNewIco = true;
                }
            }
        }

        private bool _bTwitchEnable = false;
        /// <summary>
        /// Same rule as bFaceBookEnable; set from status key 3.
        /// </summary>
        public bool bTwitchEnable
        {
            get { return _bTwitchEnable; }
            set
            {
                Set("bTwitchEnable", ref _bTwitchEnable, value);
                if (value)
                {
                    bNotShowMultiplatforNewIco = true;
                }
            }
        }

        private bool _bYoutobeEnable = false;
        /// <summary>
        /// Same rule as bFaceBookEnable; set from status key 2.
        /// </summary>
        public bool bYoutobeEnable
        {
            get { return _bYoutobeEnable; }
            set
            {
                Set("bYoutobeEnable", ref _bYoutobeEnable, value);
                if (value)
                {
                    bNotShowMultiplatforNewIco = true;
                }
            }
        }

        // Null until FeaturesLayout creates the window.
        public FeaturesWnd featuresWnd;
        //mini-feed
        private bool _bFilterConfigShow = false;
        /// <summary>
        /// Bindable visibility for the mini-feed filter settings; nothing in this class sets it.
        /// </summary>
        public bool bFilterConfigShow
        {
            get { return _bFilterConfigShow; }
            set
            {
                Set("bFilterConfigShow", ref _bFilterConfigShow, value);
            }
        }
        private bool _bMiniFeed_follow = true;
        /// <summary>
        /// The five mini-feed filters start true and may be overridden from config by
        /// parseFilterConfig. Each matching add*Feed method checks its filter when an item arrives,
        /// so turning a filter off drops later items of that kind but does not hide items already
        /// queued or shown.
        /// </summary>
        public bool bMiniFeed_follow
        {
            get { return _bMiniFeed_follow; }
            set
            {
                Set("bMiniFeed_follow", ref _bMiniFeed_follow, value);
            }
        }
        private bool _bMiniFeed_Sub = true;
        public bool bMiniFeed_Sub
        {
            get { return _bMiniFeed_Sub; }
            set
            {
                Set("bMiniFeed_Sub", ref _bMiniFeed_Sub, value);
            }
        }
        private bool _bMiniFeed_Gift = true;
        public bool bMiniFeed_Gift
        {
            get { return _bMiniFeed_Gift; }
            set
            {
                Set("bMiniFeed_Gift", ref _bMiniFeed_Gift, value);
            }
        }
        private bool _bMiniFeed_Fan = true;
        public bool bMiniFeed_Fan
        {
            get { return _bMiniFeed_Fan; }
            set
            {
                Set("bMiniFeed_Fan", ref _bMiniFeed_Fan, value);
            }
        }
        private bool _bMiniFeed_Share = true;
        public bool bMiniFeed_Share
        {
            get { return _bMiniFeed_Share; }
            set
            {
                Set("bMiniFeed_Share", ref _bMiniFeed_Share, value);
            }
        }
        /// <summary>
        /// Set true by refreshMiniFeed and set false by the drain step once vFeedRecord holds
        /// items.
        /// </summary>
        private bool _bFeed_empty = true;
        public bool bFeed_empty
        {
            get { return _bFeed_empty; }
            set
            {
                Set("bFeed_empty", ref _bFeed_empty, value);
            }
        }
        private bool _bMiniFeed_pause = false;
        /// <summary>
        /// While true, each 150 ms feed tick returns before stopping the timer. Ticks keep firing,
        /// but the caches only grow until this is cleared.
        /// </summary>
        public bool bMiniFeed_pause
        {
            get { return _bMiniFeed_pause; }
            set
            {
                Set("bMiniFeed_pause", ref _bMiniFeed_pause, value);
            }
        }
        ObservableCollection<FeedItem> _vFeedRecord = new ObservableCollection<FeedItem>();
        /// <summary>
        /// The feed shown by the view. In this class its contents change on the UI dispatcher under
        /// feedLock, and the aging timer walks it under the same lock from a pool thread.
        /// </summary>
        public ObservableCollection<FeedItem> vFeedRecord
        {
            get
            {
                return _vFeedRecord;
            }
            set
            {
                Set("vFeedRecord", ref _vFeedRecord, value);
            }
        }
        /// <summary>
        /// Both are System.Timers.Timer, so their Elapsed handlers run on thread-pool threads, not
        /// on the UI thread.
        /// </summary>
        Timer feedTime_Timer;
        Timer feedUpdate_Timer;
        /// <summary>
        /// Cap on vFeedRecord; the drain step removes the oldest entries to stay at or below it.
        /// </summary>
        int iMaxFeedCnt = 500;

        /// <summary>
        /// feedLock guards vFeedRecord. Each cache has its own lock, so a producer of one kind
        /// contends only with the drain tick for that cache.
        /// </summary>
        private readonly object feedLock = new object();
        private readonly object FollowLock = new object();
        private List<FeedItem> m_vFollowCache = new List<FeedItem>();
        private readonly object PropLock = new object();
        private List<FeedItem> m_vPropCache = new List<FeedItem>();
        private readonly object FansLock = new object();
        private List<FeedItem> m_vFansCache = new List<FeedItem>();
        private readonly object SubLock = new object();
        private List<FeedItem> m_vSubCache = new List<FeedItem>();
        private readonly object ShareLock = new object();
        private List<FeedItem> m_vShareCache = new List<FeedItem>();

        /// <summary>
        /// The order matters: events and pushes are hooked first, the filters are loaded before any
        /// timer can move items, and then both timers start. Any exception is swallowed, and the
        /// steps after the failing one are skipped, which leaves the object only partly set up.
        /// </summary>
        public AnchorToolVM()
        {
            try
            {
                InitActions();
                parseFilterConfig();
                initMiniFeedAction();
                runMiniFeedLogic();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each filter is read from config under the same key as its property. bool.TryParse
        /// accepts only true or false, in any letter case, so a missing or other value keeps the
        /// current setting. Example: "False" turns bMiniFeed_Gift off, while "0" leaves it on.
        /// </summary>
        public void parseFilterConfig()
        {
            bool bValue = true;
            if (bool.TryParse(Tools.getConfigValue("bMiniFeed_follow"), out bValue))
            {
                bMiniFeed_follow = bValue;
            }
            if (bool.TryParse(Tools.getConfigValue("bMiniFeed_Sub"), out bValue))
            {
                bMiniFeed_Sub = bValue;
            }
            if (bool.TryParse(Tools.getConfigValue("bMiniFeed_Gift"), out bValue))
            {
                bMiniFeed_Gift = bValue;
            }
            if (bool.TryParse(Tools.getConfigValue("bMiniFeed_Fan"), out bValue))
            {
                bMiniFeed_Fan = bValue;
            }
            if (bool.TryParse(Tools.getConfigValue("bMiniFeed_Share"), out bValue))
            {
                bMiniFeed_Share = bValue;
            }
        }

        /// <summary>
        /// Hooks login, logout and room-info events and registers two server push handlers. The
        /// push handlers run on whatever thread delivers the push; only the token-failure dialog is
        /// moved to the UI dispatcher.
        /// </summary>
        private void InitActions()
        {
            LoginImpl.Instance.EventLoginSuccess += OnLogin;
            LoginImpl.Instance.EventLogout += OnLogout;
            PanelLayoutVM.Instance.EventLoginRoomInfoUpdate += OnLoginRoomInfoUpdate;
            // Decodes the restream switch push into ThirdPartyRepushSwitchChange; a null result
            // changes nothing, and any exception is swallowed.
            MsgServer.Instance.RegisterPush((int)EURI.EUriThirdPartyRepushSwitchChange, (List<byte> bytes) =>
            {
                try
                {
                    ThirdPartyRepushSwitchChange tSendMsg = WupHelper.ByteToResp<ThirdPartyRepushSwitchChange>(bytes.ToArray());
                    if (tSendMsg != null)
                    {
                        // Key 1 maps to bFaceBookEnable, key 3 to bTwitchEnable and key 2 to
                        // bYoutobeEnable. A present value other than "0" means on, and a missing
                        // key means off. Example: {1:"1", 2:"0"} gives true, false, false.
                        if (tSendMsg.mShowStatus.ContainsKey(1))
                        {
                            if (tSendMsg.mShowStatus[1] != "0")
                            {
                                bFaceBookEnable = true;
                            }
                            else
                            {
                                bFaceBookEnable = false;
                            }
                        }
                        else
                        {
                            bFaceBookEnable = false;
                        }
                        if (tSendMsg.mShowStatus.ContainsKey(3))
                        {
                            if (tSendMsg.mShowStatus[3] != "0")
                            {
                                bTwitchEnable = true;
                            }
                            else
                            {
                                bTwitchEnable = false;
                            }
                        }
                        else
                        {
                            bTwitchEnable = false;
                        }
                        if (tSendMsg.mShowStatus.ContainsKey(2))
                        {
                            if (tSendMsg.mShowStatus[2] != "0")
                            {
                                bYoutobeEnable = true;
                            }
                            else
                            {
                                bYoutobeEnable = false;
                            }
                        }
                        else
                        {
                            bYoutobeEnable = false;
                        }
                    }                    
                }
                catch
                {
                }
            });

            // Every token-authorization failure push is logged. A dialog appears only when the
            // restream entry is shown and the decoded message has iType 1.
            MsgServer.Instance.RegisterPush((int)EURI.EUriThirdPartyTokenAuthFailed, (List<byte> bytes) =>
            {
                try
                {
                    BelvaTra.Log.Logging.Impl.Exception("PushMessage 10500: ThirdPlatform stream failed");
                    if (Instance.showMultiplatformStream)
                    {
                        ThirdPartyTokenAuthFailed tSendMsg = WupHelper.ByteToResp<ThirdPartyTokenAuthFailed>(bytes.ToArray());
                        if (tSendMsg != null && tSendMsg.iType == 1)
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    string strtips = Tools.getLanguange("Features_MultiplatformStreamFailedTips", "Failed to push to facebook. Please try again.");
                                    // An empty localized string suppresses the dialog. Otherwise
                                    // the text is prefixed with a platform name and shown as an
                                    // error box.
                                    if (strtips != "")
                                    {
                                        MsgBox.Impl.ShowAsync(new Syvolio.MsgBox.Option.MessageBoxOption { MsgText = "Facebook " + strtips, IconVisible = true, IconType = Syvolio.MsgBox.Option.BoxIconType.error });
                                    }
                                }
                                catch (Exception e)
                                {
                                    BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
                                }
                            });
                        }
                    }
                }
                catch (Exception e)
                {
                    BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
                }
            });
        }

        /// <summary>
        /// Only switches showMode; the permission checks run later, from the room-info update.
        /// </summary>
        void OnLogin(object sender, KeyValuePair<string, long> args)
        {
            try
            {
                showMode = EShowMode.Show_Login;
            }
            catch { }
        }

        /// <summary>
        /// Returns the view to the logged-out state, hides both permission-gated entries, then
        /// empties the caches and the feed. The three restream flags and bNotShowMultiplatforNewIco
        /// keep their values.
        /// </summary>
        void OnLogout(object s, long uid)
        {
            try
            {
                showMode = EShowMode.Show_Nolgin;
                showMultiplatformStream = false;
                showPickMe = false;

                refreshMiniFeed();
            }
            catch { }
        }

        /// <summary>
        /// Runs the requests only when the room info marks the user as the anchor. Both methods are
        /// async void and start without waiting for each other, so their replies can arrive in
        /// either order; they set different flags.
        /// </summary>
        void OnLoginRoomInfoUpdate(object sender, bool isAnchor)
        {
            try
            {
                if (isAnchor)
                {
                    ReqShowMultiplatform();
                    ReqThirdPartyRepush();
                }
            }
            catch { }
        }

        /// <summary>
        /// Fetches the current restream status and maps it with the same keys as the switch push. A
        /// null reply, or a nonzero iSuccess or retCode, returns without touching the flags.
        /// Because the method is async void, callers cannot await it, and the flags change whenever
        /// the reply lands.
        /// </summary>
        public async void ReqThirdPartyRepush()
        {
            GetThirdPartyRepushReq req = new GetThirdPartyRepushReq();
            req.tUser = DataCenter.CreateUserId();

            var newReq = new TafReq();
            newReq.reqPack = WupHelper.MakeupPacket(req, "nimoui", "getThirdPartyRepush");
            TafRsp rsp = await NetService.Instance.ReqAsync(newReq);
            if (rsp != null && rsp.iSuccess == 0 && rsp.retCode == 0)
            {
                var resp = WupHelper.PacketToResp<GetThirdPartyRepushRsp>(rsp.retPack);
                // A reply without the status map (tag 3) leaves the flags as they were.
                if (resp != null && resp.mShowStatus != null)
                {
                    if (resp.mShowStatus.ContainsKey(1))
                    {
                        if (resp.mShowStatus[1] != "0")
                        {
                            bFaceBookEnable = true;
                        }
                        else
                        {
                            bFaceBookEnable = false;
                        }
                    }
                    else
                    {
                        bFaceBookEnable = false;
                    }

                    if (resp.mShowStatus.ContainsKey(3))
                    {
                        if (resp.mShowStatus[3] != "0")
                        {
                            bTwitchEnable = true;
                        }
                        else
                        {
                            bTwitchEnable = false;
                        }
                    }
                    else
                    {
                        bTwitchEnable = false;
                    }

                    if (resp.mShowStatus.ContainsKey(2))
                    {
                        if (resp.mShowStatus[2] != "0")
                        {
                            bYoutobeEnable = true;
                        }
                        else
                        {
                            bYoutobeEnable = false;
                        }
                    }
                    else
                    {
                        bYoutobeEnable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Asks checkBlackWhiteList whether this anchor may use restreaming and PickMe. The request
        /// carries the user id plus uid, UI language, room type, country and room id.
        /// </summary>
        async void ReqShowMultiplatform()
        {
            try
            {
                var uid = Syvolio.MsgMgr.Info.DataCenter.CreateUserId();
                List<long> functionIDs = new List<long>();
                functionIDs.Add((long)OMSFunctionID.kAnchorThirdPartyRepush);
                functionIDs.Add((long)OMSFunctionID.kAnchorPickMe);
                var blackWhiteListReq = new BlackWhiteListReq()
                {
                    tUserId = uid,
                    vFunctionIDs = functionIDs,
                    tAnchorInfo = new AnchorInfo()
                    {
                        lUid = Syvolio.MsgMgr.Login.LoginImpl.Instance.m_lUid,
                        sLang = Syvolio.MsgMgr.Info.DataCenter.Instance.sUILcid,
                        lRoomType = Syvolio.MsgMgr.Info.MyLiveInfo.Instance.roomType,
                        sCountry = Syvolio.MsgMgr.Info.MyLiveInfo.Instance.sCountry,
                        lRoomId = Syvolio.MsgMgr.Info.MyLiveInfo.Instance.lRoomId
                    }
                };

                var newReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(blackWhiteListReq, "nimoui", "checkBlackWhiteList")
                };
                var result = await NetService.Instance.ReqAsync(newReq);
                // A transport failure (a null reply or a nonzero iSuccess) gets exactly one retry,
                // with an OTP placed in tUserId.sToken. A reply that fails only on retCode is not
                // retried.
                if (result == null || result.iSuccess != 0)
                {
                    blackWhiteListReq.tUserId.sToken = Syvolio.MsgMgr.Login.LoginImpl.Instance.GetOTP().Value;
                    newReq.reqPack = WupHelper.MakeupPacket(blackWhiteListReq, "nimoui", "checkBlackWhiteList");
                    result = await NetService.Instance.ReqAsync(newReq);
                }

                // The failure is logged and reported. With no reply the code is -100 and the
                // reason is "null"; otherwise the code text carries iSuccess and retCode, and the
                // reason text differs between iSuccess 0 (a server-side error) and nonzero (a link
                // error).
                if (result == null || result.iSuccess != 0 || result.retCode != 0 )
                {
                    BelvaTra.Log.Logging.Impl.Error(string.Format("checkBlackWhiteList failed, retcode={0}", result?.retCode));
                    ReportModule.ReportError(ReportModule.ReportErrorType.RTNetAgent,
                        "checkBlackWhiteList", result == null ? "-100" : $"网络{result.iSuccess}-服务器返回{result.retCode}", result == null ? "null" : result.iSuccess == 0 ? "服务器错误" : "链路异常");
                    return;
                }
                BlackWhiteListRsp rsp = WupHelper.PacketToResp<BlackWhiteListRsp>(result.retPack);
                if (rsp != null && rsp.iCode == 0)
                {
                    {
                        // Writes every entry of the permission map on one log line, to help
                        // diagnose permission problems.
                        string s = "checkBlackWhiteList";
                        foreach(var item in rsp.mIsInList)
                        {
                            s += $" key ={item.Key},bHasPermission={item.Value.bHasPermission},bInBlack={item.Value.bInBlack},bInWhite={item.Value.bInWhite};";
                        }
                        BelvaTra.Log.Logging.Impl.Info(s);
                    }
                    // Each flag is set only when its function ID is in the map. An absent ID keeps
                    // the previous value, which is false after a logout.
                    if (rsp.mIsInList.ContainsKey((long)OMSFunctionID.kAnchorThirdPartyRepush))
                    {
                        showMultiplatformStream = rsp.mIsInList[(long)OMSFunctionID.kAnchorThirdPartyRepush].bHasPermission;
                        BelvaTra.Log.Logging.Impl.Info($"showMultiplatformStream={showMultiplatformStream}, udbid={Syvolio.MsgMgr.Login.LoginImpl.Instance.m_lUid}");
                    }
                    if (rsp.mIsInList.ContainsKey((long)OMSFunctionID.kAnchorPickMe))
                    {
                        showPickMe = rsp.mIsInList[(long)OMSFunctionID.kAnchorPickMe].bHasPermission;
                    }
                }
                else
                {
                    BelvaTra.Log.Logging.Impl.Error(string.Format("checkBlackWhiteList BlackWhiteListRsp failed rsp.iCode={0}", rsp?.iCode));
                }
            }
            catch { }
        }

        /// <summary>
        /// Command parameters are matched against these names through ToString, so a view must pass
        /// the exact enum name as a string, such as "Features_MiniFeed".
        /// </summary>
        public enum FUNCTION_TYPE_PARAM
        {
            Features_InformationEditing,
            Phone_Source_Tittle,
            GiftRecordTitle,
            Features_MultiplatformStream,
            Features_StartLuckyDraw,
            Features_OpenVote,
            Features_MyAdmin,
            Features_WordsShield,
            Features_PickMe,
            Features_HelpAndFeedback,
            Features_MiniFeed,
        }

        /// <summary>
        /// A new DelegateCommand is built on every read of this property. A logged-out user gets
        /// the login window over the main window and nothing else.
        /// </summary>
        public ICommand AnchorToolCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    if (!LoginImpl.Instance.IsLogined())
                    {
                        LoginImpl.Instance.ShowLoginWnd(Application.Current.MainWindow);
                        return;
                    }
                    // Resets the shared window to 510x600 before any feature opens, undoing the
                    // 540x660 that OnEndLiveInfoShow sets. This reset also happens for a parameter
                    // that matches no branch.
                    if (featuresWnd != null)
                    {
                        featuresWnd.Width = 510;
                        featuresWnd.Height = 600;
                    }
                    // The parameter is cast to string, so it must be a string or null; null
                    // matches no branch.
                    if ((string)obj == FUNCTION_TYPE_PARAM.Features_InformationEditing.ToString())
                    {
                        OnRoomSettingsClick();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Phone_Source_Tittle.ToString())
                    {
                        OnClickToPhoneSource();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_MultiplatformStream.ToString())
                    {
                        OnMultiplatformStreamClick();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.GiftRecordTitle.ToString())
                    {
                        OnGiftsRecordClick();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_StartLuckyDraw.ToString())
                    {
                        OnGuessClick();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_OpenVote.ToString())
                    {
                        OnVoteClick();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_MyAdmin.ToString())
                    {
                        OnRoomeAdminClick();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_WordsShield.ToString())
                    {
                        OnWordsFilterShield();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_HelpAndFeedback.ToString())
                    {
                        OnHelpAndFeedbackClick();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_PickMe.ToString())
                    {
                        OnPickMe();
                    }
                    else if ((string)obj == FUNCTION_TYPE_PARAM.Features_MiniFeed.ToString())
                    {
                        OnMiniFeedClick();
                    }
                });
            }
        }

        /// <summary>
        /// Shows the end-of-live page at 540x660. The URL lookup, the sizing and Show all run on
        /// the UI dispatcher; with no features window, nothing opens.
        /// </summary>
        public void OnEndLiveInfoShow()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    string url = FeatureUrls.GetEndLiveInfo();
                    if(featuresWnd != null)
                    {
                        featuresWnd.Width = 540;
                        featuresWnd.Height = 660;
                        featuresWnd.Show(url);
                    }
                });
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }

        #region 功能区分列表埋点 0.34 版

        /// <summary>
        /// Opens the room settings page first, then reports the click event.
        /// </summary>
        private void OnRoomSettingsClick()
        {
            PerformSetRoomInfo();
            ReportModule.Hillsee.HiiseeEvent("usr/click/pc_streamer_edit", "点击/功能区/房间编辑");
        }

        /// <summary>
        /// The URL is looked up and shown on the UI dispatcher; with no features window, nothing
        /// opens.
        /// </summary>
        private void PerformSetRoomInfo()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    string url = FeatureUrls.GetRoomSettingUrl();
                    if (featuresWnd != null)
                    {
                        featuresWnd.Show(url);
                    }
                });
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }

        /// <summary>
        /// Shared by both restream click paths. It opens the page, reports the click, then sets the
        /// new-icon flag and saves it under the config key NotShowMultiplatforNewIco.
        /// </summary>
        private void MultiplatformStreamClick()
        {
            try
            {
                string url = FeatureUrls.GetMultiplatformStreamUrl();
                if (featuresWnd != null)
                {
                    featuresWnd.Show(url);
                }

                ReportModule.Hillsee.HiiseeEvent("usr/click/streamer-retweet", "点击/功能区/转推");
                //不管怎么操作，点击就不再显示
                Instance.bNotShowMultiplatforNewIco = true;
                // bool.ToString writes "True" here, and the flag's sticky setter keeps it true in
                // memory.
                Tools.setConfigValue("NotShowMultiplatforNewIco", Instance.bNotShowMultiplatforNewIco.ToString());
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }

        //我的房管
        private void OnRoomeAdminClick()
        {
            try
            {
                // Follows the same pattern as the other page features: resolve the URL, show it if
                // the window exists, report the click, and log any exception.
                string url = FeatureUrls.GetRoomeAdminUrl();
                if (featuresWnd != null)
                {
                    featuresWnd.Show(url);
                }

                ReportModule.Hillsee.HiiseeEvent("usr/click/pc_streamer_assistant", "点击/功能区/我的房管");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }
        //敏感词屏蔽
        private void OnWordsFilterShield()
        {
            try
            {
                // Opens the sensitive-word filter page in the shared window.
                string url = FeatureUrls.GetWordsFilterUrl();
                if (featuresWnd != null)
                {
                    featuresWnd.Show(url);
                }
                
                ReportModule.Hillsee.HiiseeEvent("usr/click/pc_streamer_sensitive", "点击/功能区/敏感词屏蔽");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }
        //帮助与反馈
        private void OnHelpAndFeedbackClick()
        {
            try
            {
                string url = FeatureUrls.GetFeedbackAndHelpUrl();
                // The language id falls back to "1033" when the localized lookup has no value.
                string lcid = Tools.getLanguange("lcid", "1033");
                // The one-time password is URL-encoded because it becomes part of the query
                // string.
                string udb_biztoken = HttpUtility.UrlEncode(LoginImpl.Instance.GetOTP().Value);

                // Example: uid 42 and lcid 1033 give
                // ...&typeId=3&udb_uid=42&udb_version=1&udb_biztoken=<encoded>&udb_passport=&lcid=1033&_theme=2.
                // The double 1.0 formats as "1", and the passport value is empty.
                string newUrl = string.Format("{0}?product={1}&typeId={2}&udb_uid={3}&udb_version={4}&udb_biztoken={5}&udb_passport={6}&lcid={7}&_theme={8}",
                                url, "NIMOPC", 3, LoginImpl.Instance.m_lUid, 1.0, udb_biztoken, "", lcid, 2);
                if (featuresWnd != null)
                {
                    // Centers the window on the main window using the current actual sizes.
                    // Example: main window at Left 100 and 1200 wide, feature window 510 wide,
                    // gives Left = 100 + (600 - 255) = 445. Top is computed the same way from the
                    // heights.
                    featuresWnd.Left = Window.GetWindow(Application.Current.MainWindow).Left + (Window.GetWindow(Application.Current.MainWindow).ActualWidth / 2 - featuresWnd.ActualWidth / 2);
                    featuresWnd.Top = Window.GetWindow(Application.Current.MainWindow).Top + (Window.GetWindow(Application.Current.MainWindow).ActualHeight / 2 - featuresWnd.ActualHeight / 2);
                    featuresWnd.Show(newUrl);
                }

                ReportModule.Hillsee.HiiseeEvent("usr/click/pc_streamer_sensitive", "点击/功能区/帮助反馈");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }
        #endregion


        /// <summary>
        /// Starts a restream-status refresh without waiting for it, then opens the page, so the
        /// page can appear before the flags update.
        /// </summary>
        private void OnMultiplatformStreamClick()
        {
            Instance.ReqThirdPartyRepush();
            MultiplatformStreamClick();
        }

        private void OnGiftsRecordClick()
        {
            //线程间消息传递 功能区 -> 直播间
            ThDispatcher.Current.PostMessage(new ThGiftsRecord());
        }

        #region 手机推流
        /// <summary>
        /// Reports the click first, then opens the QR window for phone streaming through the shared
        /// QR view model.
        /// </summary>
        private void OnClickToPhoneSource()
        {
            ReportModule.Hillsee.HiiseeEvent("click/projection/stream", "");

            SyvolioQRCodeVm.Instance.ShowQRWindow();
        }
        #endregion
        /// <summary>
        /// Mouse-event overload. Unlike the command path, it opens the page without refreshing the
        /// restream status first.
        /// </summary>
        private void OnMultiplatformStreamClick(object sender, MouseButtonEventArgs e)
        {
            MultiplatformStreamClick();
        }

        private void OnGuessClick()
        {
            try
            {
                // Opens the guessing page in the shared window, then reports the click; any
                // exception is logged.
                string url = FeatureUrls.GetGuessUrl();
                if (featuresWnd != null)
                {
                    featuresWnd.Show(url);
                }
                ReportModule.Hillsee.HiiseeEvent("usr/click/pc_streamer_guessing", "点击/功能区/发起竞猜");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }

        private void OnVoteClick()
        {
            try
            {
                // Opens the vote page in the shared window, then reports the click; any exception
                // is logged.
                string url = FeatureUrls.GetVoteUrl();
                if (featuresWnd != null)
                {
                    featuresWnd.Show(url);
                }

                ReportModule.Hillsee.HiiseeEvent("usr/click/pc_streamer_vote", "点击/功能区/发起投票");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }

        //Mini Feed
        private void OnMiniFeedClick()
        {
            try
            {
                // Posts a message so another thread opens the mini-feed; this view model does not
                // show the feed itself.
                ThDispatcher.Current.PostMessage(new ThMiniFeedMsg());
                ReportModule.Hillsee.HiiseeEvent("usr/click/minifeed", "点击/功能区/Mini-Feed");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }

        private void OnPickMe()
        {
            try
            {
                // Shell execution lets the system open the address from GetAnchorPage with its
                // default handler. A launch failure is caught and logged.
                Process.Start(new ProcessStartInfo
                {
                    FileName = FeatureUrls.GetAnchorPage(),
                    UseShellExecute = true,
                });
                ReportModule.Hillsee.HiiseeEvent("usr/click/pickme", "点击/功能区/PickMe");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {e}");
            }
        }

        #region[MiniFeed]
        /// <summary>
        /// Invoked on the UI dispatcher after each batch is appended, so a view can scroll to the
        /// newest item.
        /// </summary>
        public Action MiniFeedScrollEnd { get; set; }
        /// <summary>
        /// Creates the aging timer only on the first call; later calls just start it again. The
        /// 10000 ms interval has to match the +10 in timer_countFeedTime.
        /// </summary>
        public void initMiniFeedAction()
        {
            if (feedTime_Timer == null)
            {
                feedTime_Timer = new Timer();
                feedTime_Timer.Elapsed += timer_countFeedTime;
                feedTime_Timer.Interval = 10000;//10s刷新一次
            }
            feedTime_Timer.Start();
        }

        /// <summary>
        /// Adds 10 to every item's lFeedTime on each tick, so the value counts seconds in 10 s
        /// steps. An item shows 0 when added and 10 on the next tick, which can come anywhere up to
        /// 10 s later. feedLock stops the UI-side add and clear from changing the list during the
        /// loop.
        /// </summary>
        private void timer_countFeedTime(object sender, ElapsedEventArgs e)
        {
            lock(feedLock)
            {
                for (int i = 0; i < Instance.vFeedRecord.Count; i++)
                {
                    Instance.vFeedRecord[i].lFeedTime += 10;
                }
            }
        }

        /// <summary>
        /// Drops the item at once when its filter is off; otherwise the item waits in its cache
        /// until a drain tick takes it. The four methods below work the same way, each with its own
        /// filter, lock and cache.
        /// </summary>
        public void  addFollowFeed(FeedItem item)
        {
            if(!bMiniFeed_follow)
            {
                return;
            }
            lock (FollowLock)
            {
                m_vFollowCache.Add(item);
            }
        }
        public void addPropFeed(FeedItem item)
        {
            if(!bMiniFeed_Gift)
            {
                return;
            }
            lock (PropLock)
            {
                m_vPropCache.Add(item);
            }
        }
        public void addFansFeed(FeedItem item)
        {
            if (!bMiniFeed_Fan)
            {
                return;
            }
            lock (FansLock)
            {
                m_vFansCache.Add(item);
            }
        }
        public void addSubFeed(FeedItem item)
        {
            if (!bMiniFeed_Sub)
            {
                return;
            }
            lock (SubLock)
            {
                m_vSubCache.Add(item);
            }
        }
        public void addShareFeed(FeedItem item)
        {
            if (!bMiniFeed_Share)
            {
                return;
            }
            lock (ShareLock)
            {
                m_vShareCache.Add(item);
            }
        }

        /// <summary>
        /// Runs on the UI dispatcher. It empties all five caches and the visible feed and marks the
        /// feed empty. Each lock is taken and released in turn, never two at once.
        /// </summary>
        public void refreshMiniFeed()
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                lock (FollowLock)
                {
                    m_vFollowCache.Clear();
                }
                lock (PropLock)
                {
                    m_vPropCache.Clear();
                }
                lock (FansLock)
                {
                    m_vFansCache.Clear();
                }
                lock (SubLock)
                {
                    m_vSubCache.Clear();
                }
                lock (ShareLock)
                {
                    m_vShareCache.Clear();
                }
                lock (feedLock)
                {
                    vFeedRecord.Clear();
                    bFeed_empty = true;
                }
            });
        }

        /// <summary>
        /// Each 150 ms tick moves at most six items from the caches into the feed.
        /// </summary>
        public void runMiniFeedLogic()
        {
            feedUpdate_Timer = new Timer(150);
            feedUpdate_Timer.Elapsed += (s1, e1) =>
            {
                try
                {
                    if (Instance.bMiniFeed_pause)
                    {
                        //pause下就不弹了。
                        return;
                    }
                    // Stopping here keeps ticks from overlapping while a batch is in flight. The
                    // timer starts again after the UI update, or at once when nothing was taken.
                    feedUpdate_Timer.Stop();
                    // One budget is shared by the five caches, drained in this order: follow,
                    // gift, fans, subscription, share. Example: 60 follows, 20 gifts and 3 fans
                    // give 4 follows and 2 gifts; the budget is then 0, so fans, subscriptions and
                    // shares wait for a later tick.
                    int iPerTickMaxCnt = 6;
                    //前往ui线程把消息添加进去
                    List<FeedItem> vMsgTemp = new List<FeedItem>();
                    lock (FollowLock)
                    {
                        // Takes 4 follows when more than 50 are queued, otherwise 3; both arms of
                        // the inner choice give 3.
                        int iCntTemp = m_vFollowCache.Count > 50 ? 4 : (m_vFollowCache.Count > 10 ? 3 : 3);
                        for (int i = 0; i < iCntTemp; i++)
                        {
                            if (m_vFollowCache.Count <= 0 || iPerTickMaxCnt <= 0)
                            {
                                break;
                            }
                            // Takes the oldest item and removes its first occurrence. A null entry
                            // is removed without using budget but still uses one pass of the loop.
                            FeedItem item = m_vFollowCache.ElementAtOrDefault(0);
                            m_vFollowCache.Remove(item);
                            if(item != null)
                            {
                                vMsgTemp.Add(item);
                                iPerTickMaxCnt--;
                            }
                        }
                    }
                    lock (PropLock)
                    {
                        // Takes up to 10 gifts when more than 10 are queued, else 2, limited to
                        // what the budget still allows.
                        int iCntTemp = m_vPropCache.Count > 10 ? 10 : 2;
                        for (int i = 0; i < iCntTemp; i++)
                        {
                            if (m_vPropCache.Count <= 0 || iPerTickMaxCnt <= 0)
                            {
                                break;
                            }
                            FeedItem item = m_vPropCache.ElementAtOrDefault(0);
                            m_vPropCache.Remove(item);
                            if (item != null)
                            {
                                vMsgTemp.Add(item);
                                iPerTickMaxCnt--;
                            }
                        }
                    }
                    lock (FansLock)
                    {
                        // Fans, subscriptions and shares each take 2 when more than 5 are queued,
                        // else 1.
                        int iCntTemp = m_vFansCache.Count > 5 ? 2 : 1;
                        for (int i = 0; i < iCntTemp; i++)
                        {
                            if (m_vFansCache.Count <= 0 || iPerTickMaxCnt <= 0)
                            {
                                break;
                            }
                            FeedItem item = m_vFansCache.ElementAtOrDefault(0);
                            m_vFansCache.Remove(item);
                            if (item != null)
                            {
                                vMsgTemp.Add(item);
                                iPerTickMaxCnt--;
                            }
                        }
                    }
                    lock (SubLock)
                    {
                        int iCntTemp = m_vSubCache.Count > 5 ? 2 : 1;
                        for (int i = 0; i < iCntTemp; i++)
                        {
                            if (m_vSubCache.Count <= 0 || iPerTickMaxCnt <= 0)
                            {
                                break;
                            }
                            FeedItem item = m_vSubCache.ElementAtOrDefault(0);
                            m_vSubCache.Remove(item);
                            if (item != null)
                            {
                                vMsgTemp.Add(item);
                                iPerTickMaxCnt--;
                            }
                        }
                    }
                    lock (ShareLock)
                    {
                        int iCntTemp = m_vShareCache.Count > 5 ? 2 : 1;
                        for (int i = 0; i < iCntTemp; i++)
                        {
                            if (m_vShareCache.Count <= 0 || iPerTickMaxCnt <= 0)
                            {
                                break;
                            }
                            FeedItem item = m_vShareCache.ElementAtOrDefault(0);
                            m_vShareCache.Remove(item);
                            if (item != null)
                            {
                                vMsgTemp.Add(item);
                                iPerTickMaxCnt--;
                            }
                        }
                    }
                    if (vMsgTemp.Count > 0)
                    {
                        // vFeedRecord is an ObservableCollection shown by the view, so items are
                        // added on the UI dispatcher and not on the timer thread (without an
                        // application, on a pool thread, so the timer still restarts).
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                lock (feedLock)
                                {
                                    // Keeps vFeedRecord at or below iMaxFeedCnt by dropping the
                                    // oldest items. Example: 498 shown plus 6 new makes 504 > 500,
                                    // so 498 - (500 - 6) = 4 oldest go, leaving 494 + 6 = 500.
                                    if(vFeedRecord.Count + vMsgTemp.Count > iMaxFeedCnt)
                                    {
                                        // When the batch alone reaches the cap, the feed is
                                        // cleared and the batch is cut from its front down to
                                        // iMaxFeedCnt items. With at most six items per tick, this
                                        // branch is reached only if the cap is set below six.
                                        if(vMsgTemp.Count >= iMaxFeedCnt)
                                        {
                                            vFeedRecord.Clear();
                                            for (int i = vMsgTemp.Count - iMaxFeedCnt; i > 0 && vMsgTemp.Count > 0; i--)
                                            {
                                                vMsgTemp.Remove(vMsgTemp[0]);
                                            }
                                        }
                                        else
                                        {
                                            for (int i = vFeedRecord.Count - (iMaxFeedCnt - vMsgTemp.Count); i > 0 && vFeedRecord.Count > 0; i--)
                                            {
                                                vFeedRecord.Remove(vFeedRecord[0]);
                                            }
                                        }
                                    }
                                    foreach(var msg in vMsgTemp)
                                    {
                                        vFeedRecord.Add(msg);
                                    }
                                    if(vFeedRecord.Count > 0)
                                    {
                                        bFeed_empty = false;
                                    }
                                }
                                MiniFeedScrollEnd?.Invoke();
                                feedUpdate_Timer.Start();
                            }
                            catch { }
                        });
                    }
                    else
                    {
                        feedUpdate_Timer.Start();
                    }

                }
                catch { }
            };
            // The first tick comes 150 ms after this call. AutoReset keeps its default of true, so
            // the Stop at the top of each tick is what keeps the work serialized.
            feedUpdate_Timer.Start();
        }
#endregion

    }
}
