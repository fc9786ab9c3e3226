/*
 * Drives the AnchorToolVM singleton and FeatureUrls through the signed-in client fixture.
 * Gateway.On captures the requests the client sends, and Gateway.Push delivers server pushes.
 * Wait.Until polls for results because the view model updates on other threads.
 * AnchorToolVM.Instance, MyLiveInfo.Instance and DataCenter.Instance are shared by every test, so
 * a test that expects a flag to change first sets it to the other value, and any global a test
 * changes is put back in a finally block. The mini feed tests pause and empty the feed, queue
 * items, unpause it, and read the record from MiniFeedScrollEnd after each drained batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using BelvaTra.NetService;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MainFrame.Module.AnchorTool;
using Syvolio.MainFrame.Module.AnchorTool.Features;
using Syvolio.MainFrame.Module.AnchorTool.MiniFeed;
using Syvolio.MainFrame.Module.AnchorTool.PhoneSource;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Wup;
using Xunit;

namespace Syvolio.Tests.AnchorTool
{
    /// <summary>
    /// The anchor tools without their views: AnchorToolVM's permission flags, relay state and mini
    /// feed against the gateway stand-in, and the feature page URLs. The toolbar command, the
    /// feature window, the QR window and the mini feed window are WPF and are read through.
    /// </summary>
    [Collection("client")]
    public class AnchorToolTests
    {
        [Fact]
        public void AnchorRoomUpdateSetsToolbarPermissionsFromCheckBlackWhiteList()
        {
            // The request is checked for the signed-in uid and a non-empty token, so sign-in has
            // to come before the room update.
            ClientFixture.SignIn();
            AnchorToolVM vm = AnchorToolVM.Instance;
            // Both flags start false, so the wait below can only pass once the answer to
            // checkBlackWhiteList has turned them on.
            vm.showMultiplatformStream = false;
            vm.showPickMe = false;
            // The handler fills this on the gateway's thread. It is read only after the flags are
            // seen, and they can only come from the reply to this request.
            BlackWhiteListReq asked = null;
            // Sees the request and leaves the answer to the gateway stand-in.
            Gateway.On("nimoui", "checkBlackWhiteList", p => { asked = p.Get<BlackWhiteListReq>(WupHelper.RequestName); return null; });

            // The room update is the only trigger the test gives; it never asks for the
            // permissions itself.
            ClientFixture.RoomInfoUpdated(true);

            Assert.True(Wait.Until(() => vm.showMultiplatformStream && vm.showPickMe));
            // Both function IDs travel in one request in this order, and the array is compared
            // element by element.
            Assert.Equal(new[] { 1000702L, 1000801L }, asked.vFunctionIDs);
            // The anchor is the signed-in user here, so the user and the anchor carry the same
            // uid.
            Assert.Equal((ClientFixture.Uid, ClientFixture.Uid), (asked.tUserId.lUid, asked.tAnchorInfo.lUid));
            Assert.NotEqual("", asked.tUserId.sToken);
        }

        [Fact]
        public void RelayStateComesFromGetThirdPartyRepushAndFollowsPush10501()
        {
            ClientFixture.SignIn();
            AnchorToolVM vm = AnchorToolVM.Instance;
            // All three start on, so the wait below can only pass after the reply has switched
            // them off.
            vm.bFaceBookEnable = vm.bYoutobeEnable = vm.bTwitchEnable = true;
            GetThirdPartyRepushReq asked = null;
            Gateway.On("nimoui", "getThirdPartyRepush", p => { asked = p.Get<GetThirdPartyRepushReq>(WupHelper.RequestName); return null; });

            vm.ReqThirdPartyRepush();

            // The stand-in's relays are all off at first.
            Assert.True(Wait.Until(() => !vm.bFaceBookEnable && !vm.bYoutobeEnable && !vm.bTwitchEnable));
            Assert.Equal(ClientFixture.Uid, asked.tUser.lUid);

            // 1 Facebook, 2 YouTube, 3 Twitch; a missing key is off.
            var change = new ThirdPartyRepushSwitchChange { mShowStatus = new Dictionary<int, string> { [1] = "1", [3] = "1" } };
            // The push is repeated on every poll until both flags are on, so a push that arrives
            // before the view model handles 10501 does not fail the test. Each retry sends the
            // same change, so extra pushes do no harm.
            Assert.True(Wait.Until(() =>
            {
                Gateway.Push(10501, change);
                return vm.bFaceBookEnable && vm.bTwitchEnable;
            }));
            // Key 2 is absent from mShowStatus, so its flag stays off while the push sets the
            // other two.
            Assert.False(vm.bYoutobeEnable);
        }

        [Fact]
        public void RelayReplyWithoutStatusMapKeepsTheFlags()
        {
            ClientFixture.SignIn();
            AnchorToolVM vm = AnchorToolVM.Instance;
            // bYoutobeEnable starts on. If the empty reply were read as all relays off, it would
            // turn false and the final assert would catch it.
            vm.bYoutobeEnable = true;
            vm.bFaceBookEnable = false;
            // The handler sets this on its first call. Later getThirdPartyRepush requests then get
            // null from the handler and fall back to the gateway's usual answer.
            var answered = new ManualResetEventSlim();
            // Once, a reply the stand-in never gives.
            Gateway.On("nimoui", "getThirdPartyRepush", r =>
            {
                if (answered.IsSet) return null;
                answered.Set();
                // A default-constructed reply that carries no status entries.
                return new GetThirdPartyRepushRsp();
            });

            vm.ReqThirdPartyRepush();

            // The handler running only shows that the reply is on its way. Nothing changes that
            // could be waited for, so the 300 ms sleep gives the client time to handle the reply
            // before the flag is read.
            Assert.True(answered.Wait(5000));
            Thread.Sleep(300);
            Assert.True(vm.bYoutobeEnable);
        }

        [Fact]
        public void PhoneConnectReachesTheQrStateAfterTheSourceServerIsStartedAgain()
        {
            // ObsManager is started first because the phone source below is added through it.
            ObsManager.Instance.StartObs();
            SourceServerProcessMgr mgr = SourceServerProcessMgr.Instance;
            // Calling init and then unInit straight away leaves the manager in its stopped state,
            // which is where the test restarts it from.
            mgr.init();
            mgr.unInit();
            // No local server here: StartProcess subscribes again, then gives false.
            Assert.False(mgr.StartProcess().Result);
            // -1 is neither connected nor the 1 waited for below, so only the phone's connection
            // can make the wait pass.
            MyLiveInfo.Instance.iPhoneSourceConnect = -1;
            // AddRtspPhoneSource returns a URL string. Only its port is used, to connect a TCP
            // client on the loopback address.
            var source = new Uri(ObsManager.Instance.AddRtspPhoneSource());

            using (var phone = new TcpClient())
            {
                phone.Connect(IPAddress.Loopback, source.Port);
                // The result is kept rather than asserted at once, so unInit still runs when the
                // wait times out.
                bool connected = Wait.Until(() => MyLiveInfo.Instance.iPhoneSourceConnect == 1);
                // Off before the phone leaves, which would show the QR window again.
                mgr.unInit();
                Assert.True(connected);
            }
        }

        /// <summary>
        /// Builds a bare item with only its kind and nick. The asserts tell items apart by nick.
        /// </summary>
        static FeedItem Feed(FeedItem.MsgKind kind, string nick) => new FeedItem { kMsgKind = kind, sNick = nick };

        /// <summary>Paused and empty, so the drain takes only what the test queues next.</summary>
        static AnchorToolVM PausedEmptyFeed()
        {
            AnchorToolVM vm = AnchorToolVM.Instance;
            // Pausing and then sleeping 300 ms lets a tick already under way finish before the
            // record is cleared.
            vm.bMiniFeed_pause = true;
            Thread.Sleep(300);
            // All five kind flags are switched on, so every kind the tests queue is in play.
            vm.bMiniFeed_follow = vm.bMiniFeed_Gift = vm.bMiniFeed_Fan = vm.bMiniFeed_Sub = vm.bMiniFeed_Share = true;
            vm.vFeedRecord.Clear();
            return vm;
        }

        [Fact]
        public void MiniFeedShowsAtMostSixEntriesATickFollowsFirst()
        {
            AnchorToolVM vm = PausedEmptyFeed();
            // 20 follows, 20 gifts and one each of fan, sub and share make 43 items, the count the
            // wait below looks for.
            for (int i = 0; i < 20; i++)
            {
                vm.addFollowFeed(Feed(FeedItem.MsgKind.IsFollow, "f" + i));
                vm.addPropFeed(Feed(FeedItem.MsgKind.IsProp, "p" + i));
            }
            vm.addFansFeed(Feed(FeedItem.MsgKind.IsFan, "fan"));
            vm.addSubFeed(Feed(FeedItem.MsgKind.IsSub, "sub"));
            vm.addShareFeed(Feed(FeedItem.MsgKind.IsShare, "share"));
            var counts = new List<int>();
            // The handler runs on the thread that drains the feed, so counts is locked here and
            // again when it is read after the wait.
            Action onBatch = () => { lock (counts) counts.Add(vm.vFeedRecord.Count); };
            vm.MiniFeedScrollEnd += onBatch;
            try
            {
                vm.bMiniFeed_pause = false;
                // 43 items at no more than 6 a tick need at least 8 ticks, and the 10 s limit
                // leaves room for them.
                Assert.True(Wait.Until(() => vm.vFeedRecord.Count == 43, 10000));
            }
            finally
            {
                vm.MiniFeedScrollEnd -= onBatch;
            }

            int[] batches;
            // Each batch size is the count after a tick minus the count after the tick before,
            // with 0 put in front as the starting count. For counts 6, 12, 15 this gives 6, 6, 3.
            lock (counts) batches = counts.Zip(counts.Prepend(0), (now, before) => now - before).ToArray();
            // Every tick adds at least one item and never more than six.
            Assert.All(batches, b => Assert.InRange(b, 1, 6));
            // The first tick: 3 of the 20 follows, then gifts up to the budget of 6.
            Assert.Equal(new[] { "f0", "f1", "f2", "p0", "p1", "p2" }, vm.vFeedRecord.Take(6).Select(f => f.sNick));
            // Follows come out in the order queued, f0 to f19, even though they share ticks with
            // gifts.
            Assert.Equal(Enumerable.Range(0, 20).Select(i => "f" + i), vm.vFeedRecord.Where(f => f.kMsgKind == FeedItem.MsgKind.IsFollow).Select(f => f.sNick));
        }

        [Fact]
        public void MiniFeedKeepsTheNewest500()
        {
            AnchorToolVM vm = PausedEmptyFeed();
            // 498 old items plus 6 new ones make 504. Keeping 500 drops old0 to old3 from the
            // front, which leaves old4 first.
            for (int i = 0; i < 498; i++)
            {
                // These are added straight to vFeedRecord, so they skip the queue and are already
                // shown when the drain starts.
                vm.vFeedRecord.Add(Feed(FeedItem.MsgKind.IsShare, "old" + i));
            }
            for (int i = 0; i < 3; i++)
            {
                // Three follows and three gifts, all with the nick new, so the wait counts six
                // whatever order the drain picks.
                vm.addFollowFeed(Feed(FeedItem.MsgKind.IsFollow, "new"));
                vm.addPropFeed(Feed(FeedItem.MsgKind.IsProp, "new"));
            }

            // Read after each batch, on the thread that adds it.
            FeedItem[] shown = new FeedItem[0];
            // Replacing the whole array means the test never reads a list while it is being
            // changed.
            Action onBatch = () => shown = vm.vFeedRecord.ToArray();
            vm.MiniFeedScrollEnd += onBatch;
            try
            {
                vm.bMiniFeed_pause = false;
                // Waiting for all six covers the case where they arrive over more than one tick.
                Assert.True(Wait.Until(() => shown.Count(f => f.sNick == "new") == 6));
            }
            finally
            {
                vm.MiniFeedScrollEnd -= onBatch;
            }

            Assert.Equal(500, shown.Length);
            Assert.Equal("old4", shown[0].sNick);
        }

        [Fact]
        public void FeaturePageUrlsCarryTokenUidAndLanguage()
        {
            ClientFixture.SignIn();
            string sUILcid = DataCenter.Instance.sUILcid;
            // 1046 gives _clang a value distinct from the 1033 default of _lang. The finally block
            // restores the value for the other tests in the collection.
            DataCenter.Instance.sUILcid = "1046";
            try
            {
                // The expected host follows MsgServer's m_bDevEnv, so the test passes in either
                // environment.
                string host = MsgServer.Instance.m_bDevEnv ? "https://www-test.live.example" : "https://www.live.example";
                // The page the lucky-draw command opens.
                string url = FeatureUrls.GetGuessUrl();

                Assert.StartsWith(host + "/popout/guess?", url);
                var query = HttpUtility.ParseQueryString(new Uri(url).Query);
                // _udbtoken must equal what LoginImpl.GetOTP returns, and the next line rules out
                // both sides being empty.
                Assert.Equal(LoginImpl.Instance.GetOTP().Value, query["_udbtoken"]);
                Assert.NotEqual("", query["_udbtoken"]);
                Assert.Equal(ClientFixture.Uid.ToString(), query["_udbid"]);
                // _lang is the language dictionary's lcid (1033 without it), _clang the client's.
                Assert.Equal(("1033", "1046"), (query["_lang"], query["_clang"]));
            }
            finally
            {
                DataCenter.Instance.sUILcid = sUILcid;
            }
        }

        [Fact]
        public void FeaturePageUrlKeepsANicknameWithReservedCharactersInItsOwnParameter()
        {
            ClientFixture.SignIn();
            string sNick = MyLiveInfo.Instance.sNick;
            // Left unescaped, & ends a parameter, # starts a fragment and = splits a key from its
            // value, so the nick only comes back whole if GetVoteUrl escapes all three.
            MyLiveInfo.Instance.sNick = "Ann & Bo #1=2";
            try
            {
                var query = HttpUtility.ParseQueryString(new Uri(FeatureUrls.GetVoteUrl()).Query);

                Assert.Equal("Ann & Bo #1=2", query["_nickname"]);
                // _userid comes from MyLiveInfo.nimouid, not from the fixture's Uid that the guess
                // URL uses.
                Assert.Equal(MyLiveInfo.Instance.nimouid.ToString(), query["_userid"]);
            }
            finally
            {
                MyLiveInfo.Instance.sNick = sNick;
            }
        }
    }
}
