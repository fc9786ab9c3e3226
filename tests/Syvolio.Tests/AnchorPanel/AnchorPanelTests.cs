/*
 * Runs the anchor panel against the client that ClientFixture starts once for the "client"
 * collection, so every test shares the LoginImpl, MyLiveInfo, PanelLayoutVM and ObsManager
 * singletons. Each test therefore sets the state it needs first, through SignIn or ChoicesStored,
 * instead of relying on test order. Each request the client makes is recorded by the loopback
 * server. A test notes the request count before acting and reads only the requests after it.
 * AnswerOnce swaps in one failing reply to reach refusal branches, Gateway.On captures gateway
 * requests, and Wait.Until polls for effects that arrive on other threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using BelvaTra.NetService;
using LoopbackHttp;
using OBSControlLib;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Wup;
using Xunit;
using ZENTERIX;
using static Syvolio.MainFrame.Module.ModuleProtocal.ThUpdateLivingState;

namespace Syvolio.Tests.AnchorPanel
{
    /// <summary>
    /// The anchor panel's jobs without its views: StreamFunc against the API host's stand-in, and
    /// PanelLayoutVM after sign-in, going live with its reports, the end of a live and the panel
    /// state. The views (LivingLayout, RoomInfoEdit, InfoEditWnd, NewUserGuideWnd, EndLiveWindow)
    /// are WPF and are read through, not run.
    /// </summary>
    [Collection("client")]
    public class AnchorPanelTests
    {
        const string LangPath = "/oversea/syvolio/api/v1/live/liveLangList";
        const string StartPath = "/oversea/syvolio/api/v1/liveRoom/startLive";
        /// <summary>
        /// This is static readonly rather than const because it interpolates ClientFixture.Uid,
        /// which is a long and so cannot form a constant string. Only room-info requests for the
        /// fixture's uid match it.
        /// </summary>
        static readonly string RoomPath = $"/oversea/syvolio/api/v1/liveRoom/liveRoomInfo--{ClientFixture.Uid}-1033";

        [Fact]
        public async Task StreamFuncGivesLanguagesGamesAndRoomAsJceTypes()
        {
            // An anchor the API host has not seen yet: no room.
            LoginImpl.Instance.m_lUid = 4200077;

            // The three calls are awaited one after another, and the room read uses the uid set
            // just above; anchorId coming back as 4200077 shows it.
            StreamFunc.ServerRsp langs = await StreamFunc.GetLiveLangList();
            StreamFunc.ServerRsp games = await StreamFunc.GetGameList();
            StreamFunc.ServerRsp room = await StreamFunc.GetLiveRoomInfo();

            Assert.Equal(0, langs.iRetCode);
            WorldLangEntity lang = Assert.IsType<List<WorldLangEntity>>(langs.rsp)[1];
            Assert.Equal((1046, "Português"), (lang.lcid, lang.value));
            GameEntity game = Assert.IsType<List<GameEntity>>(games.rsp)[0];
            Assert.Equal((3, "Chess"), (game.id, game.name));
            var view = Assert.IsType<LiveRoomView>(room.rsp);
            // An anchor without a room still gets a success and a view, with id 0 and an empty
            // theme, rather than a null rsp.
            Assert.Equal((0L, "", 4200077L), (view.id, view.roomTheme, view.anchorId));
            Assert.Equal("", room.sDesc);
        }

        [Fact]
        public async Task FailedReplyGivesNonZeroCodeWithDescription()
        {
            // Only the next request to LangPath gets this status-500 envelope with an empty
            // result; later requests go back to the regular answers.
            ClientFixture.AnswerOnce(LangPath, 500, new { });

            StreamFunc.ServerRsp ret = await StreamFunc.GetLiveLangList();

            // Only "non-zero" is checked, so the test does not fix how the status is mapped to
            // iRetCode.
            Assert.NotEqual(0, ret.iRetCode);
            Assert.NotEqual("", ret.sDesc);
            Assert.Null(ret.rsp);
        }

        [Fact]
        public async Task SignInCopiesRoomInfoRegistersRoomGroupsAndRaisesUpdateAsAnchor()
        {
            ClientFixture.SignIn();
            // The live-room start call gives the anchor a room with these settings.
            MyLiveInfo.Instance.sNick = "Ann";
            // An empty string means success. This creates a room for the fixture's uid, so the
            // room read after sign-in finds one.
            Assert.Equal("", await StreamFunc.updateLivingInfo("Morning chess", 3, 1046, 1));
            // Clearing the title means the later check on sRoomTitle can only pass if sign-in
            // copied it back from the server.
            MyLiveInfo.Instance.sRoomTitle = "";
            WSVerifyZenterixTokenReq verify = null;
            WSRegisterGroupReq register = null;
            // Both handlers keep the decoded request and reply with an empty response. ByteToResp
            // gives null on undecodable bytes, so a bad request leaves register null and the wait
            // fails.
            Gateway.On((int)ENUM_CMD_ID.ECI_WS_VERIFY_ZENTERIX_TOKEN, b => { verify = b.ByteToResp<WSVerifyZenterixTokenReq>(); return new WSVerifyZenterixTokenRsp(); });
            Gateway.On((int)ENUM_CMD_ID.ECI_WS_REGISTER_GROUP, b => { register = b.ByteToResp<WSRegisterGroupReq>(); return new WSRegisterGroupRsp(); });
            bool? isAnchor = null;
            EventHandler<bool> onUpdate = (s, b) => isAnchor = b;
            PanelLayoutVM.Instance.EventLoginRoomInfoUpdate += onUpdate;
            try
            {
                ClientFixture.LoginSucceeded(ClientFixture.Uid);

                // The event and the group registration come asynchronously, so both are polled for
                // together.
                Assert.True(Wait.Until(() => isAnchor == true && register != null));
            }
            finally
            {
                // PanelLayoutVM is shared across tests, so the handler is removed even on failure;
                // otherwise it would keep writing into this closure.
                PanelLayoutVM.Instance.EventLoginRoomInfoUpdate -= onUpdate;
            }

            MyLiveInfo info = MyLiveInfo.Instance;
            Assert.NotEqual(0, info.lRoomId);
            Assert.Equal(("Morning chess", 3L, 1046, 1), (info.sRoomTitle, info.roomType, info.iLivingLcid, info.businessType));
            // The setup dialog pre-fills its category and language from these.
            Assert.Equal(("Chess", "Português", "Ann"), (info.sLivingGameType, info.sLivingGameLanguage, info.sNick));
            Assert.All(register.vGroupId, g => Assert.EndsWith(":" + info.lRoomId, g));
            // Assert.All passes on an empty list, so this makes the suffix check above meaningful.
            Assert.NotEmpty(register.vGroupId);
            Assert.Equal(ClientFixture.Uid, verify.tId.lUid);
        }

        [Fact]
        public async Task SignInWithoutRoomInfoRaisesUpdateAsNoAnchor()
        {
            ClientFixture.SignIn();
            // This forces the room read after sign-in to fail.
            ClientFixture.AnswerOnce(RoomPath, 500, new { });
            // A failed read must leave this local value untouched.
            MyLiveInfo.Instance.sRoomTitle = "kept";
            bool? isAnchor = null;
            EventHandler<bool> onUpdate = (s, b) => isAnchor = b;
            PanelLayoutVM.Instance.EventLoginRoomInfoUpdate += onUpdate;
            try
            {
                await PanelLayoutVM.Instance.UpdateLoginRoomInfo(ClientFixture.Uid);
            }
            finally
            {
                PanelLayoutVM.Instance.EventLoginRoomInfoUpdate -= onUpdate;
            }

            // This is asserted with no wait, so the event must already be raised when the awaited
            // call returns.
            Assert.False(isAnchor);
            Assert.Equal("kept", MyLiveInfo.Instance.sRoomTitle);
        }

        /// <summary>
        /// As the room setup dialog's Start runs it: the dialog has stored the chosen title,
        /// category and language, the media helper has reported the local push address.
        /// </summary>
        static void ChoicesStored(string title)
        {
            ClientFixture.SignIn();
            MyLiveInfo info = MyLiveInfo.Instance;
            // preToLive then starts from not-living even after a test that went live.
            info.bIsLiving = false;
            // With OBS started, the panel sits at READY_TO_LIVE, as PanelStateFollowsObsAndSignIn
            // checks.
            ObsManager.Instance.StartObs();
            info.sPushUri = "rtmp://relay.example/live";
            info.sPushKey = "k77";
            info.sRoomTitle = title;
            info.roomType = 5;
            info.iLivingLcid = 1033;
        }

        /// <summary>
        /// The reports posted to the report host since the request count given: each as its
        /// type and dims (a start-live quality record has its step in "state").
        /// </summary>
        static List<(string type, Dictionary<string, string> dims)> ReportsSince(int since)
        {
            // Skip keeps this test's requests only, and bodies without "type" are dropped, so
            // other posts to the report host are ignored.
            return ClientFixture.Http.Received.Skip(since).Where(r => r.Url.Host == "statwup.example")
                .Select(r => JsonSerializer.Deserialize<JsonElement>(r.BodyText))
                .Where(j => j.TryGetProperty("type", out _))
                .Select(j => (j.GetProperty("type").GetString(), j.GetProperty("dims").Deserialize<Dictionary<string, string>>()))
                .ToList();
        }

        static (string step, string code, string success)[] Steps(List<(string type, Dictionary<string, string> dims)> reports)
        {
            // Posted in parallel, so in any order.
            return reports.Where(r => r.type == "start.live.quality").Select(r => (r.dims["state"], r.dims["rect_code"], r.dims["success"])).OrderBy(r => r).ToArray();
        }

        [Fact]
        public void StartSendsTitleCategoryAndLanguageGoesLiveAndReports()
        {
            ChoicesStored("Night chess");
            int since = ClientFixture.Http.Received.Length;

            // preToLive returns synchronously, and the start request is already recorded when it
            // does; Last below would throw if none matched.
            Assert.True(PanelLayoutVM.Instance.preToLive());

            HttpRequestData start = ClientFixture.Http.Received.Last(r => r.Url.AbsolutePath == StartPath);
            // Query values are strings, so roomType 5 and lcid 1033 are compared as "5" and
            // "1033".
            Assert.Equal(("Night chess", "5", "1033"), (start.Query["roomTheme"], start.Query["roomType"], start.Query["lcid"]));
            Assert.Equal(LiveState.LIVING, PanelLayoutVM.Instance.iLivingState);
            MyLiveInfo info = MyLiveInfo.Instance;
            Assert.True(info.bIsLiving);
            Assert.NotEqual(0, info.lRoomId);
            // The room read back holds what was sent, with the names of its category and language.
            Assert.Equal(("Night chess", "Just Chatting", "English"), (info.sRoomTitle, info.sLivingGameType, info.sLivingGameLanguage));
            // The push address and key are joined with '/'.
            Assert.Equal("rtmp://relay.example/live/k77", OBSControl.Instance.StreamUrl);
            // Each step succeeded (code 100): OBS push, start live, room info, begin live; and a living report.
            Assert.True(Wait.Until(() => Steps(ReportsSince(since)).Length == 4 && ReportsSince(since).Any(r => r.dims.GetValueOrDefault("module") == "living")));
            Assert.Equal(new[] { ("100", "100", "1"), ("102", "100", "1"), ("108", "100", "1"), ("109", "100", "1") }, Steps(ReportsSince(since)));
        }

        [Fact]
        public void StartRefusedByServerStaysReadyAndReportsTheFailedStep()
        {
            ChoicesStored("Refused chess");
            // The server refuses only this start request.
            ClientFixture.AnswerOnce(StartPath, 500, new { });
            int since = ClientFixture.Http.Received.Length;

            Assert.False(PanelLayoutVM.Instance.preToLive());

            Assert.False(MyLiveInfo.Instance.bIsLiving);
            Assert.Equal(LiveState.READY_TO_LIVE, PanelLayoutVM.Instance.iLivingState);
            // One failure record: the start-live step (102) with its code (13); its log is uploaded.
            Assert.True(Wait.Until(() => Steps(ReportsSince(since)).Length == 2
                && ClientFixture.Http.Received.Skip(since).Any(r => r.Url.AbsolutePath == "/uploadLog")));
            // Only the failed step and 108 are recorded; 100 and 109 do not appear.
            Assert.Equal(new[] { ("102", "13", "0"), ("108", "100", "1") }, Steps(ReportsSince(since)));
            Assert.DoesNotContain(ReportsSince(since), r => r.dims.GetValueOrDefault("module") == "living");
        }

        [Fact]
        public void LiveEndNoticeOfTheRoomEndsTheLive()
        {
            ChoicesStored("Ending chess");
            MyLiveInfo info = MyLiveInfo.Instance;
            // This marks the room as live directly, without going through preToLive.
            info.lRoomId = 9301;
            info.bIsLiving = true;

            Assert.True(Wait.Until(() =>
            {
                // The notice is pushed again on every poll, about every 10 ms, until bIsLiving
                // drops or five seconds pass.
                Gateway.Push((int)EURI.EUriLiveEndNotice, new LiveEndNotice { tLiveInfo = new LiveInfo { lRoomId = 9301, lUid = ClientFixture.Uid } });
                return !info.bIsLiving;
            }));
            Assert.Equal(LiveState.READY_TO_LIVE, PanelLayoutVM.Instance.iLivingState);
        }

        [Fact]
        public void PanelStateFollowsObsAndSignIn()
        {
            ChoicesStored("");
            PanelLayoutVM vm = PanelLayoutVM.Instance;
            Assert.Equal(LiveState.READY_TO_LIVE, vm.iLivingState);

            // Each state change is asserted right after its call, so these transitions happen
            // synchronously.
            OBSControl.Instance.Exit();
            Assert.Equal(LiveState.OBS_UNKNOW_EXIT, vm.iLivingState);

            ObsManager.Instance.StartObs();
            Assert.Equal(LiveState.READY_TO_LIVE, vm.iLivingState);

            // Logout comes last because it leaves the client signed out; other tests sign in again
            // before relying on it.
            LoginImpl.Instance.Logout();
            Assert.Equal(LiveState.NO_LOGIN, vm.iLivingState);
        }
    }
}
