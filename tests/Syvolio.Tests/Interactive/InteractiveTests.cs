/*
 * Exercises the InteractiveVM singleton by pushing room notices with Gateway.Push and reading the
 * rows they become in vChatRecord and vPropRecord. PushUntil repeats a push until a matching row
 * appears. The gift test also watches AnchorToolVM's mini feed through MiniFeedScrollEnd, so one
 * push is checked in both places. The rank test sends an httpProxy request straight through
 * NetService and parses the JSON it gets back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using BelvaTra.NetService;
using BelvaTra.NetService.Net;
using Wup;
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
        /// <summary>
        /// Every test reaches the same instance, so rows from earlier tests stay in the lists.
        /// Lookups therefore match on a nick unique to the test rather than on counts.
        /// </summary>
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
                // Gateway.Push takes the push id as a long, so the EURI value is cast.
                Gateway.Push((long)uri, notice);
                // Each retry may add a row, so several rows can match; LastOrDefault returns the
                // newest.
                found = Vm.vChatRecord.LastOrDefault(row);
                return found != null;
            }));
            return found;
        }

        [Fact]
        public void GiftPushReachesGiftListAndMiniFeedWithIconFromPropsList()
        {
            // Prop 12 of the gateway stand-in's props list.
            const string icon = "http://img.example/props/trophy.png";
            bool scrolled = false;
            // The view's scroll action is replaced with a flag, so the test can see InteractiveVM
            // ask the gift list to scroll.
            Vm.ActPropScrollToEnd = () => scrolled = true;
            ClientFixture.RoomInfoUpdated(true);
            // The gift icon is looked up in mapPropItem, so the test waits for prop 12 to be
            // loaded after the room update before pushing. The map is read under
            // InteractiveVM.mapLock.
            Assert.True(Wait.Until(() => { lock (InteractiveVM.mapLock) { return InteractiveVM.mapPropItem.ContainsKey(12); } }));

            AnchorToolVM feed = AnchorToolVM.Instance;
            // The singleton keeps whatever earlier tests left, so the feed is unpaused and gifts
            // are switched on here.
            feed.bMiniFeed_pause = false;
            feed.bMiniFeed_Gift = true;
            FeedItem[] shown = new FeedItem[0];
            Action onBatch = () => shown = feed.vFeedRecord.ToArray();
            feed.MiniFeedScrollEnd += onBatch;

            // iItemType becomes the row's iPropId and iItemCount its sPropCount, so 12 and 3 come
            // back as 12 and "3".
            ChatRow gift = PushUntil(EURI.EUriGiftRoomBroadCastNotice,
                new SendItemSubBroadcastPacket { iItemType = 12, iItemCount = 3, sSenderNick = "Bob", lRoomId = 9001 },
                r => r.sNick == "Bob");
            // The same push reaches the mini feed as a prop item with the same id, count and icon.
            Assert.True(Wait.Until(() => shown.Any(f => (f.kMsgKind, f.sNick, f.iPropId, f.sPropCount, f.sPropIcon)
                == (FeedItem.MsgKind.IsProp, "Bob", 12, "3", icon))));
            feed.MiniFeedScrollEnd -= onBatch;

            Assert.Equal((MsgKind.IsProp, 12, "3", icon), (gift.kMsgKind, gift.iPropId, gift.sPropCount, gift.sPropIcon));
            // Assert.Same shows that the gift list holds the very row found in vChatRecord, not a
            // copy.
            Assert.Same(gift, Vm.vPropRecord.Last());
            Assert.True(scrolled);
        }

        [Fact]
        public void ChatAndNoticePushesBecomeRowsOfTheirKind()
        {
            // Each push uses its own EURI and notice type, and each nick is unique, so each wait
            // finds its own row.
            ChatRow talk = PushUntil(EURI.EUriMessageNotice,
                new MessageNotice { tUserInfo = new SenderInfo { sNickName = "Ann" }, sContent = "hello" }, r => r.sNick == "Ann");
            ChatRow third = PushUntil(EURI.EUriThirdMessageNotice,
                new ThirdMessageNotice { sNickName = "Tom", sContent = "hi", sBadgeIcon = "http://img.example/yt.png" }, r => r.sNick == "Tom");
            ChatRow enter = PushUntil(EURI.EUriNoRankEnterRoom, new NoRankUserEnterRoomNotice { sNick = "Cid", iLevelType = 2 }, r => r.sNick == "Cid");
            ChatRow vip = PushUntil(EURI.EUriNewUserEnterRoom, new NewUserEnterRoomNotice { sNick = "Dee" }, r => r.sNick == "Dee");
            ChatRow fan = PushUntil(EURI.EUriFansLevelUp, new FansLevelUpNotice { sUserNick = "Eve", iFansLevel = 8 }, r => r.sNick == "Eve");

            // A plain message shows no icon, while the third-party one shows its sBadgeIcon as
            // sIcon.
            Assert.Equal((MsgKind.IsTalk, "hello", false), (talk.kMsgKind, talk.sContent, talk.bShowIcon));
            // Plain text gives a single entry in contentList.
            Assert.Equal("hello", Assert.Single(talk.contentList).content);
            Assert.Equal((MsgKind.IsTalk, "hi", true, "http://img.example/yt.png"), (third.kMsgKind, third.sContent, third.bShowIcon, third.sIcon));
            Assert.Equal((MsgKind.IsEnter, 2), (enter.kMsgKind, enter.iLevelType));
            Assert.Equal(MsgKind.IsVipEntry, vip.kMsgKind);
            // The fan level 8 becomes the row's content, as text.
            Assert.Equal((MsgKind.IsFanNotice, "8"), (fan.kMsgKind, fan.sContent));
        }

        [Fact]
        public void LogoutEmptiesChatAndGifts()
        {
            // A gift row is pushed first, so both lists are known to hold something before the
            // logout.
            PushUntil(EURI.EUriGiftRoomBroadCastNotice, new SendItemSubBroadcastPacket { iItemType = 5, iItemCount = 1, sSenderNick = "Fay" }, r => r.sNick == "Fay");
            ClientFixture.SignIn();

            // The wait below polls because the lists may be emptied after Logout returns.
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
                // Each SelectTab call stores the tab and raises EventOnTabSelected, so two calls
                // give two events in call order.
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
        /// Both rank lists as the rank views ask for them (nimoui/httpProxy with the RankReq JSON)
        /// and read them, with System.Text.Json, from the gateway stand-in's answer.
        /// </summary>
        [Theory]
        [InlineData("v2_consume_rank", "Gus", null)]
        [InlineData("fans_rank", "Ivy", "Owl")]
        public async Task RankListsComeInTheJsonTheRankViewsRead(string proxyName, string first, string badge)
        {
            // RankReq is serialized to JSON and carried as the sContent string of an HttpProxyReq.
            // sProxyName picks which rank list comes back.
            var req = new HttpProxyReq
            {
                sProxyName = proxyName,
                sContent = JsonSerializer.Serialize(new RankReq { userId = 9001, udbUserId = 42, roomId = 9001, deviceType = 9, anchorId = 42 }),
            };

            // The packet WupHelper builds for nimoui/httpProxy goes straight through NetService,
            // without the rank views.
            TafRsp rsp = await NetService.Instance.ReqAsync(new TafReq { reqPack = WupHelper.MakeupPacket(req, "nimoui", "httpProxy") });

            Assert.Equal((0, 0), (rsp.iSuccess, rsp.retCode));
            // sRsp is JSON text inside the Wup reply, so PacketToResp unpacks it before it is
            // deserialized into RankRsp.
            RankRsp ranks = JsonSerializer.Deserialize<RankRsp>(WupHelper.PacketToResp<HttpProxyRsp>(rsp.retPack).sRsp);
            RankItem top = ranks.data.result.ranks[0];
            Assert.Equal((200, 1, first), (ranks.code, top.rank, top.nickName));
            Assert.True(top.consumption > 0);
            // fanCard is null for the consume rank, and the null-conditional turns that into the
            // null badge expected.
            Assert.Equal(badge, top.fanCard?.badgeName);
            using (JsonDocument doc = JsonDocument.Parse(req.sContent))
            {
                // With no naming policy, System.Text.Json writes RankReq's member names as
                // declared and in declaration order, which is what this checks.
                Assert.Equal(new[] { "userId", "udbUserId", "roomId", "deviceType", "anchorId" }, doc.RootElement.EnumerateObject().Select(p => p.Name));
            }
        }
    }
}
