using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using BelvaTra.LoginProxy;
using BelvaTra.NetService;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorTool;
using Syvolio.MainFrame.Module.AnchorTool.MiniFeed;
using Syvolio.MainFrame.Module.Interactive;
using Syvolio.MainFrame.Module.Interactive.TopList.Model;
using Syvolio.MsgMgr.Login;
using Wup.Jce;
using Xunit;
using static Syvolio.MainFrame.Module.Interactive.Chat.Model.MsgItem;
using ChatRow = Syvolio.MainFrame.Module.Interactive.Chat.Model.MsgItem;

namespace Syvolio.Tests.Interactive
{
    /// <summary>
    /// The interaction area without its views: the room's pushes reaching the chat and gift lists
    /// through MsgServer, the gift icons from the props list, the rank tab, and the rank models the
    /// rank views send and read over nimoui/httpProxy. The views (ChatView, PropView, PropWnd,
    /// TopListView and the two rank views with their request, push-poll and fill code,
    /// InterBulletWnd, InterPopWnd) and the ThDispatcher receivers are WPF and are read through.
    /// </summary>
    [Collection("client")]
    public class InteractiveTests
    {
        static InteractiveVM Vm => InteractiveVM.Instance;

        /// <summary>
        /// Pushes until the row it makes shows up: MsgServer takes the view model's registrations
        /// on its scheduler, so the first pushes may come before them.
        /// </summary>
        static ChatRow PushUntil(EURI uri, JceStruct notice, Func<ChatRow, bool> row)
        {
            ChatRow found = null;
            Assert.True(Wait.Until(() =>
            {
                Gateway.Push((long)uri, notice);
                found = Vm.vChatRecord.LastOrDefault(row);
                return found != null;
            }));
            return found;
        }

        [Fact]
        public void GiftPushReachesGiftListAndMiniFeedWithIconFromPropsList()
        {
            Gateway.On("nimoui", "getPropsList", req => new GetPropsListRsp
            {
                vPropsItemList = new List<PropsItem>
                {
                    new PropsItem { iPropsId = 12, tWebResource = new PropsResource { sIcon = "http://img.example/rose.png" } },
                },
            });
            bool scrolled = false;
            Vm.ActPropScrollToEnd = () => scrolled = true;
            // As PanelLayoutVM raises it once the signed-in anchor's room info is in.
            var update = (MulticastDelegate)typeof(PanelLayoutVM)
                .GetField(nameof(PanelLayoutVM.EventLoginRoomInfoUpdate), BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(PanelLayoutVM.Instance);
            update.DynamicInvoke(PanelLayoutVM.Instance, true);
            Assert.True(Wait.Until(() => { lock (InteractiveVM.mapLock) { return InteractiveVM.mapPropItem.ContainsKey(12); } }));

            AnchorToolVM feed = AnchorToolVM.Instance;
            feed.bMiniFeed_pause = false;
            feed.bMiniFeed_Gift = true;
            FeedItem[] shown = new FeedItem[0];
            Action onBatch = () => shown = feed.vFeedRecord.ToArray();
            feed.MiniFeedScrollEnd += onBatch;

            ChatRow gift = PushUntil(EURI.EUriGiftRoomBroadCastNotice,
                new SendItemSubBroadcastPacket { iItemType = 12, iItemCount = 3, sSenderNick = "Bob", lRoomId = 9001 },
                r => r.sNick == "Bob");
            Assert.True(Wait.Until(() => shown.Any(f => (f.kMsgKind, f.sNick, f.iPropId, f.sPropCount, f.sPropIcon)
                == (FeedItem.MsgKind.IsProp, "Bob", 12, "3", "http://img.example/rose.png"))));
            feed.MiniFeedScrollEnd -= onBatch;

            Assert.Equal((MsgKind.IsProp, 12, "3", "http://img.example/rose.png"), (gift.kMsgKind, gift.iPropId, gift.sPropCount, gift.sPropIcon));
            Assert.Same(gift, Vm.vPropRecord.Last());
            Assert.True(scrolled);
        }

        [Fact]
        public void ChatAndNoticePushesBecomeRowsOfTheirKind()
        {
            ChatRow talk = PushUntil(EURI.EUriMessageNotice,
                new MessageNotice { tUserInfo = new SenderInfo { sNickName = "Ann" }, sContent = "hello" }, r => r.sNick == "Ann");
            ChatRow third = PushUntil(EURI.EUriThirdMessageNotice,
                new ThirdMessageNotice { sNickName = "Tom", sContent = "hi", sBadgeIcon = "http://img.example/yt.png" }, r => r.sNick == "Tom");
            ChatRow enter = PushUntil(EURI.EUriNoRankEnterRoom, new NoRankUserEnterRoomNotice { sNick = "Cid", iLevelType = 2 }, r => r.sNick == "Cid");
            ChatRow vip = PushUntil(EURI.EUriNewUserEnterRoom, new NewUserEnterRoomNotice { sNick = "Dee" }, r => r.sNick == "Dee");
            ChatRow fan = PushUntil(EURI.EUriFansLevelUp, new FansLevelUpNotice { sUserNick = "Eve", iFansLevel = 8 }, r => r.sNick == "Eve");

            Assert.Equal((MsgKind.IsTalk, "hello", false), (talk.kMsgKind, talk.sContent, talk.bShowIcon));
            Assert.Equal("hello", Assert.Single(talk.contentList).content);
            Assert.Equal((MsgKind.IsTalk, "hi", true, "http://img.example/yt.png"), (third.kMsgKind, third.sContent, third.bShowIcon, third.sIcon));
            Assert.Equal((MsgKind.IsEnter, 2), (enter.kMsgKind, enter.iLevelType));
            Assert.Equal(MsgKind.IsVipEntry, vip.kMsgKind);
            Assert.Equal((MsgKind.IsFanNotice, "8"), (fan.kMsgKind, fan.sContent));
        }

        [Fact]
        public void LogoutEmptiesChatAndGifts()
        {
            PushUntil(EURI.EUriGiftRoomBroadCastNotice, new SendItemSubBroadcastPacket { iItemType = 5, iItemCount = 1, sSenderNick = "Fay" }, r => r.sNick == "Fay");
            try { LoginProxyService.Instance.LoginAsync(ClientFixture.Account, ClientFixture.Password).Wait(); } catch { }

            LoginImpl.Instance.Logout();

            Assert.True(Wait.Until(() => Vm.vChatRecord.Count == 0 && Vm.vPropRecord.Count == 0));
        }

        [Fact]
        public void SelectedTabIsHeldAndAnnounced()
        {
            var seen = new List<InteractiveVM.EnumTopListSelectedTab>();
            EventHandler<InteractiveVM.EnumTopListSelectedTab> onTab = (s, t) => seen.Add(t);
            Vm.EventOnTabSelected += onTab;
            try
            {
                Vm.SelectTab(InteractiveVM.EnumTopListSelectedTab.FANS_RANK);
                Assert.Equal(InteractiveVM.EnumTopListSelectedTab.FANS_RANK, Vm.iSelectedTab);
                Vm.SelectTab(InteractiveVM.EnumTopListSelectedTab.CONTRIBUTOR_RANK);
            }
            finally
            {
                Vm.EventOnTabSelected -= onTab;
            }

            Assert.Equal(new[] { InteractiveVM.EnumTopListSelectedTab.FANS_RANK, InteractiveVM.EnumTopListSelectedTab.CONTRIBUTOR_RANK }, seen);
            Assert.Equal(InteractiveVM.EnumTopListSelectedTab.CONTRIBUTOR_RANK, Vm.iSelectedTab);
        }

        /// <summary>
        /// The JSON the rank views put in HttpProxyReq.sContent and read from HttpProxyRsp.sRsp,
        /// with System.Text.Json as they do.
        /// </summary>
        [Fact]
        public void RankRequestAndReplyCarryTheServersKeys()
        {
            string req = JsonSerializer.Serialize(new RankReq { userId = 9001, udbUserId = 42, roomId = 9001, deviceType = 9, anchorId = 42 });
            string reply = JsonSerializer.Serialize(new
            {
                code = 200,
                message = "",
                data = new
                {
                    keyType = 0,
                    result = new
                    {
                        size = 2,
                        more = false,
                        ranks = new object[]
                        {
                            new { rank = 1, userId = 7L, nickName = "Gus", avatarUrl = "http://img.example/g.png", consumption = 500L, royalLevel = 3 },
                            new { rank = 4, userId = 8L, nickName = "Hal", consumption = 90L, fanCard = new { badgeName = "Kn", level = 9 } },
                        },
                    },
                },
            });

            RankRsp rsp = JsonSerializer.Deserialize<RankRsp>(reply);

            using (JsonDocument doc = JsonDocument.Parse(req))
            {
                Assert.Equal(new[] { "userId", "udbUserId", "roomId", "deviceType", "anchorId" }, doc.RootElement.EnumerateObject().Select(p => p.Name));
            }
            List<RankItem> ranks = rsp.data.result.ranks;
            Assert.Equal((1, "Gus", 500L, 3), (ranks[0].rank, ranks[0].nickName, ranks[0].consumption, ranks[0].royalLevel));
            Assert.Null(ranks[0].fanCard);
            Assert.Equal((4, "Kn", 9), (ranks[1].rank, ranks[1].fanCard.badgeName, ranks[1].fanCard.level));
        }
    }
}
