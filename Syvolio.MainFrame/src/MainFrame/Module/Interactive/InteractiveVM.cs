using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.NetService;
using BelvaTra.NetService.Net;
using BelvaTra.UILibrary.Helper;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.Interactive.Chat.Model;
using Syvolio.MainFrame.Module.Interactive.Prop;
using Syvolio.MainFrame.Module.Interactive.TopList.Model;
using Syvolio.MainFrame.Module.ModuleProtocal;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Wup;
using Wup.Jce;

namespace Syvolio.MainFrame.Module.Interactive
{
    /// <summary>
    /// The interaction area's state, shared by the chat view, the gift record, the rank views and
    /// the bullet window: the chat and gift lists fed by the room's pushes, the gift icons, and the
    /// rank lists and tab that the rank views fill and follow.
    /// </summary>
    public partial class InteractiveVM : ViewModelBase
    {
        /// <summary>
        /// Guards mapPropItem: the props list fills it off the UI thread, PropConvert reads it.
        /// </summary>
        public static object mapLock = new object();
        public static Dictionary<int, PropItem> mapPropItem = new Dictionary<int, PropItem>();

        public static InteractiveVM Instance { get; } = new InteractiveVM();

        public enum EnumTopListSelectedTab
        {
            CONTRIBUTOR_RANK,
            FANS_RANK,
        }

        private EnumTopListSelectedTab _iSelectedTab = EnumTopListSelectedTab.CONTRIBUTOR_RANK;
        public EnumTopListSelectedTab iSelectedTab { get { return _iSelectedTab; } private set { Set(ref _iSelectedTab, value); } }

        /// <summary>
        /// Raised by SelectTab; each rank view polls for its push only while its tab is selected.
        /// </summary>
        public event EventHandler<EnumTopListSelectedTab> EventOnTabSelected;

        private ContributorItem _Contributor_1st = new ContributorItem();
        public ContributorItem Contributor_1st { get { return _Contributor_1st; } set { Set(ref _Contributor_1st, value); } }
        private ContributorItem _Contributor_2nd = new ContributorItem();
        public ContributorItem Contributor_2nd { get { return _Contributor_2nd; } set { Set(ref _Contributor_2nd, value); } }
        private ContributorItem _Contributor_3rd = new ContributorItem();
        public ContributorItem Contributor_3rd { get { return _Contributor_3rd; } set { Set(ref _Contributor_3rd, value); } }

        /// <summary>
        /// Contributors from the fourth on, and the fans below and within the top three; the rank
        /// views change them on the UI thread.
        /// </summary>
        public ObservableCollection<ContributorItem> vContributorRank { get; } = new ObservableCollection<ContributorItem>();
        public ObservableCollection<FanItem> vFanRank { get; } = new ObservableCollection<FanItem>();
        public ObservableCollection<FanItem> vFanRankTop3 { get; } = new ObservableCollection<FanItem>();

        private bool _ShowContributorRankExpand;
        public bool ShowContributorRankExpand { get { return _ShowContributorRankExpand; } set { Set(ref _ShowContributorRankExpand, value); } }
        private bool _ShowFanRankExpand;
        public bool ShowFanRankExpand { get { return _ShowFanRankExpand; } set { Set(ref _ShowFanRankExpand, value); } }

        /// <summary>
        /// The room's messages, entries, fan level-ups and gifts in arrival order, and the gifts
        /// alone (the gift record).
        /// </summary>
        public ObservableCollection<Chat.Model.MsgItem> vChatRecord { get; } = new ObservableCollection<Chat.Model.MsgItem>();
        public ObservableCollection<Chat.Model.MsgItem> vPropRecord { get; } = new ObservableCollection<Chat.Model.MsgItem>();

        /// <summary>
        /// Set by PropView; run on the UI thread after each gift is added.
        /// </summary>
        public Action ActPropScrollToEnd { get; set; }

        /// <summary>
        /// The UI thread's context, taken by Register; without it the lists change on the pushing
        /// thread.
        /// </summary>
        private static SynchronizationContext _ui;
        private static PropWnd _propWnd;

        private InteractiveVM()
        {
            OnPush<MessageNotice>(EURI.EUriMessageNotice, n => AddChat(new Chat.Model.MsgItem
            {
                sNick = n.tUserInfo?.sNickName ?? "",
                sContent = n.sContent,
                contentList = TextContent(n.sContent),
            }));
            OnPush<ThirdMessageNotice>(EURI.EUriThirdMessageNotice, n => AddChat(new Chat.Model.MsgItem
            {
                sNick = n.sNickName,
                sContent = n.sContent,
                contentList = TextContent(n.sContent),
                sIcon = n.sBadgeIcon,
                bShowIcon = n.sBadgeIcon != "",
            }));
            OnPush<NewUserEnterRoomNotice>(EURI.EUriNewUserEnterRoom, n => AddChat(new Chat.Model.MsgItem
            {
                kMsgKind = Chat.Model.MsgItem.MsgKind.IsVipEntry,
                sNick = n.sNick,
            }));
            OnPush<NoRankUserEnterRoomNotice>(EURI.EUriNoRankEnterRoom, n => AddChat(new Chat.Model.MsgItem
            {
                kMsgKind = Chat.Model.MsgItem.MsgKind.IsEnter,
                sNick = n.sNick,
                iLevelType = n.iLevelType,
            }));
            OnPush<FansLevelUpNotice>(EURI.EUriFansLevelUp, n =>
            {
                AddChat(new Chat.Model.MsgItem
                {
                    kMsgKind = Chat.Model.MsgItem.MsgKind.IsFanNotice,
                    sNick = n.sUserNick,
                    sContent = n.iFansLevel.ToString(),
                });
                FeedFans(n);
            });
            OnPush<SendItemSubBroadcastPacket>(EURI.EUriGiftRoomBroadCastNotice, n =>
            {
                AddProp(new Chat.Model.MsgItem
                {
                    kMsgKind = Chat.Model.MsgItem.MsgKind.IsProp,
                    sNick = n.sSenderNick,
                    iPropId = n.iItemType,
                    sPropIcon = PropIcon(n.iItemType),
                    sPropCount = n.iItemCount.ToString(),
                });
                FeedProp(n);
            });
            OnPush<ShareRoomNotice>(EURI.EUriShareRoom, n => FeedShare(n));
            PanelLayoutVM.Instance.EventLoginRoomInfoUpdate += (s, isAnchor) => ReqPropsList();
            LoginImpl.Instance.EventLogout += (s, uid) => OnUI(() =>
            {
                vChatRecord.Clear();
                vPropRecord.Clear();
            });
        }

        /// <summary>
        /// Called once by the main program's start, on the UI thread: the lists then change on that
        /// thread, the gift record command shows the gift window, and closing the bullet assistant
        /// leaves it with no game window.
        /// </summary>
        public static void Register()
        {
            _ui = SynchronizationContext.Current;
            _ = Instance;
            ThDispatcher.Current.Register<ThGiftsRecord>(msg => ShowPropWnd());
            ThDispatcher.Current.Register<ThBarrageAssiast>(msg => DataCenter.Instance.iGameInjectWnd = -1);
        }

        public void SelectTab(EnumTopListSelectedTab tab)
        {
            iSelectedTab = tab;
            EventOnTabSelected?.Invoke(this, tab);
        }

        // The mini feed's share of the pushes (InteractiveVM.Feeds.cs, built with the anchor tools).
        partial void FeedProp(SendItemSubBroadcastPacket gift);
        partial void FeedFans(FansLevelUpNotice notice);
        partial void FeedShare(ShareRoomNotice notice);

        private static void ShowPropWnd()
        {
            if (_propWnd == null)
            {
                _propWnd = new PropWnd();
                _propWnd.Closed += (s, e) => _propWnd = null;
            }
            _propWnd.Show();
            _propWnd.Activate();
        }

        private static void OnPush<T>(EURI uri, Action<T> act) where T : JceStruct, new()
        {
            MsgServer.Instance.RegisterPush((int)uri, bytes =>
            {
                try
                {
                    T notice = bytes.ToArray().ByteToResp<T>();
                    if (notice != null)
                    {
                        act(notice);
                    }
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception($"Exception: {e}");
                }
            });
        }

        private static void OnUI(Action act)
        {
            SynchronizationContext ui = _ui;
            if (ui == null)
            {
                act();
                return;
            }
            ui.Post(_ =>
            {
                try
                {
                    act();
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception($"Exception: {e}");
                }
            }, null);
        }

        private void AddChat(Chat.Model.MsgItem item)
        {
            OnUI(() => vChatRecord.Add(item));
        }

        private void AddProp(Chat.Model.MsgItem item)
        {
            OnUI(() =>
            {
                vChatRecord.Add(item);
                vPropRecord.Add(item);
                ActPropScrollToEnd?.Invoke();
            });
        }

        private static ObservableCollection<chatContentItem> TextContent(string text)
        {
            return new ObservableCollection<chatContentItem> { new chatContentItem { kContentKind = chatContentItem.ContentKind.IsText, content = text } };
        }

        private static string PropIcon(int iPropId)
        {
            lock (mapLock)
            {
                return mapPropItem.TryGetValue(iPropId, out PropItem prop) ? prop.sIocn : "";
            }
        }

        /// <summary>
        /// After each sign-in: the gifts' icons (their web resource) by prop id.
        /// </summary>
        private async void ReqPropsList()
        {
            try
            {
                GetPropsListReq req = new GetPropsListReq { user = DataCenter.CreateUserId(), sLang = DataCenter.Instance.sUILcid };
                TafRsp rsp = await NetService.Instance.ReqAsync(new TafReq { reqPack = WupHelper.MakeupPacket(req, "nimoui", "getPropsList") });
                if (rsp == null || rsp.iSuccess != 0 || rsp.retCode != 0)
                {
                    Logging.Impl.Error("getPropsList failed");
                    return;
                }
                GetPropsListRsp props = WupHelper.PacketToResp<GetPropsListRsp>(rsp.retPack);
                if (props?.vPropsItemList == null)
                {
                    Logging.Impl.Error("getPropsList gave no list");
                    return;
                }
                lock (mapLock)
                {
                    foreach (PropsItem item in props.vPropsItemList)
                    {
                        mapPropItem[item.iPropsId] = new PropItem { iPropId = item.iPropsId, sIocn = item.tWebResource?.sIcon ?? "" };
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
        }
    }
}
