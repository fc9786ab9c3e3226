using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using BelvaTra.LoginProxy;
using BelvaTra.NetService;
using LoopbackHttp;
using OBSControlLib;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MsgMgr.HttpRequest;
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
    /// PanelLayoutVM after sign-in, going live, the end of a live and the panel state. The views
    /// (LivingLayout, RoomInfoEdit, InfoEditWnd, NewUserGuideWnd, EndLiveWindow) are WPF and are
    /// read through, not run.
    /// </summary>
    [Collection("client")]
    public class AnchorPanelTests
    {
        const string LangPath = "/oversea/syvolio/api/v1/live/liveLangList";
        const string GamePath = "/oversea/syvolio/api/v2/game/gameListForSyvolioAssist/1033/cn";
        const string StartPath = "/oversea/syvolio/api/v1/liveRoom/startLive";
        static readonly string RoomPath = $"/oversea/syvolio/api/v1/liveRoom/liveRoomInfo--{ClientFixture.Uid}-1033";

        static string ApiHost => new Uri(HttpHelper.Instance.sHost).Host;

        /// <summary>
        /// Answers a path with the server's envelope, the data as JSON text when the request asks
        /// for keyType 2 (see HttpApisTests).
        /// </summary>
        static void Serve(string path, int code, object result, Action<HttpRequestData> seen = null)
        {
            ClientFixture.Http.On(ApiHost, path, r =>
            {
                seen?.Invoke(r);
                string form = r.Method == "POST" ? r.BodyText : r.Url.Query.TrimStart('?');
                bool asText = form.Split('&').Contains("keyType=2");
                var data = new { result = asText ? JsonSerializer.Serialize(result) : result, keyType = asText ? 2 : 0 };
                return HttpReply.Text(JsonSerializer.Serialize(new { code, message = "", data }));
            });
        }

        static object Room(long id, string title) => new
        {
            id, roomTheme = title, roomType = 3, roomTypeName = "Chess", roomSort = 7, lcid = 1046,
            lcidText = "Português", businessType = 1, anchorName = "Ann", anchorCountryCode = "BR", userId = 77,
        };

        static void SignedIn()
        {
            try { LoginProxyService.Instance.LoginAsync(ClientFixture.Account, ClientFixture.Password).Wait(); } catch { }
            LoginImpl.Instance.m_lUid = ClientFixture.Uid;
        }

        [Fact]
        public async Task StreamFuncGivesLanguagesGamesAndRoomAsJceTypes()
        {
            LoginImpl.Instance.m_lUid = ClientFixture.Uid;
            Serve(LangPath, 200, new { worldLangDetailList = new[] { new { lcid = 1046, code = "pt", name = "Portuguese", value = "Português" } } });
            Serve(GamePath, 200, new { gameDetailList = new[] { new { id = 3L, name = "Chess", businessType = 1 } } });
            Serve(RoomPath, 200, Room(9001, "Evening chess"));

            StreamFunc.ServerRsp langs = await StreamFunc.GetLiveLangList();
            StreamFunc.ServerRsp games = await StreamFunc.GetGameList();
            StreamFunc.ServerRsp room = await StreamFunc.GetLiveRoomInfo();

            Assert.Equal(0, langs.iRetCode);
            WorldLangEntity lang = Assert.Single(Assert.IsType<List<WorldLangEntity>>(langs.rsp));
            Assert.Equal((1046, "Português"), (lang.lcid, lang.value));
            GameEntity game = Assert.Single(Assert.IsType<List<GameEntity>>(games.rsp));
            Assert.Equal((3, "Chess"), (game.id, game.name));
            var view = Assert.IsType<LiveRoomView>(room.rsp);
            Assert.Equal((9001L, "Evening chess", 3L, "Chess", 1046, "Português"), (view.id, view.roomTheme, view.roomType, view.roomTypeName, view.lcid, view.lcidText));
            Assert.Equal("", room.sDesc);
        }

        [Fact]
        public async Task FailedReplyGivesNonZeroCodeWithDescription()
        {
            Serve(LangPath, 500, new { });

            StreamFunc.ServerRsp ret = await StreamFunc.GetLiveLangList();

            Assert.NotEqual(0, ret.iRetCode);
            Assert.NotEqual("", ret.sDesc);
            Assert.Null(ret.rsp);
        }

        [Fact]
        public void SignInCopiesRoomInfoRegistersRoomGroupsAndRaisesUpdateAsAnchor()
        {
            SignedIn();
            Serve(RoomPath, 200, Room(9101, "Morning chess"));
            WSVerifyZenterixTokenReq verify = null;
            WSRegisterGroupReq register = null;
            Gateway.On((int)ENUM_CMD_ID.ECI_WS_VERIFY_ZENTERIX_TOKEN, b => { verify = b.ByteToResp<WSVerifyZenterixTokenReq>(); return new WSVerifyZenterixTokenRsp(); });
            Gateway.On((int)ENUM_CMD_ID.ECI_WS_REGISTER_GROUP, b => { register = b.ByteToResp<WSRegisterGroupReq>(); return new WSRegisterGroupRsp(); });
            bool? isAnchor = null;
            EventHandler<bool> onUpdate = (s, b) => isAnchor = b;
            PanelLayoutVM.Instance.EventLoginRoomInfoUpdate += onUpdate;
            try
            {
                // As LoginImpl.OnCallSuccess raises it.
                var success = (MulticastDelegate)typeof(LoginImpl)
                    .GetField(nameof(LoginImpl.EventLoginSuccess), BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(LoginImpl.Instance);
                success.DynamicInvoke(LoginImpl.Instance, new KeyValuePair<string, long>("account", ClientFixture.Uid));

                Assert.True(Wait.Until(() => isAnchor == true && register != null));
            }
            finally
            {
                PanelLayoutVM.Instance.EventLoginRoomInfoUpdate -= onUpdate;
            }

            MyLiveInfo info = MyLiveInfo.Instance;
            Assert.Equal((9101L, "Morning chess", 3L, 1046, 1), (info.lRoomId, info.sRoomTitle, info.roomType, info.iLivingLcid, info.businessType));
            // The setup dialog pre-fills its category and language from these.
            Assert.Equal(("Chess", "Português"), (info.sLivingGameType, info.sLivingGameLanguage));
            Assert.Equal(("Ann", "BR"), (info.sNick, info.sCountry));
            Assert.All(register.vGroupId, g => Assert.EndsWith(":9101", g));
            Assert.NotEmpty(register.vGroupId);
            Assert.Equal(ClientFixture.Uid, verify.tId.lUid);
        }

        [Fact]
        public async Task SignInWithoutRoomInfoRaisesUpdateAsNoAnchor()
        {
            SignedIn();
            Serve(RoomPath, 500, new { });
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

            Assert.False(isAnchor);
            Assert.Equal("kept", MyLiveInfo.Instance.sRoomTitle);
        }

        /// <summary>
        /// As the room setup dialog's Start runs it: the dialog has stored the chosen title,
        /// category and language, the media helper has reported the local push address.
        /// </summary>
        static void ChoicesStored(string title)
        {
            SignedIn();
            MyLiveInfo info = MyLiveInfo.Instance;
            info.bIsLiving = false;
            ObsManager.Instance.StartObs();
            info.sPushUri = "rtmp://relay.example/live";
            info.sPushKey = "k77";
            info.sRoomTitle = title;
            info.roomType = 5;
            info.iLivingLcid = 1033;
        }

        [Fact]
        public void StartSendsTitleCategoryAndLanguageAndGoesLive()
        {
            ChoicesStored("Night chess");
            HttpRequestData start = null;
            Serve(StartPath, 200, new { id = 9201 }, r => start = r);
            Serve(RoomPath, 200, Room(9201, "Night chess"));

            Assert.True(PanelLayoutVM.Instance.preToLive());

            Assert.Equal(("Night chess", "5", "1033"), (start.Query["roomTheme"], start.Query["roomType"], start.Query["lcid"]));
            Assert.Equal(LiveState.LIVING, PanelLayoutVM.Instance.iLivingState);
            Assert.True(MyLiveInfo.Instance.bIsLiving);
            Assert.Equal(9201, MyLiveInfo.Instance.lRoomId);
            Assert.Equal("rtmp://relay.example/live/k77", OBSControl.Instance.StreamUrl);
        }

        [Fact]
        public void StartRefusedByServerStaysReady()
        {
            ChoicesStored("Refused chess");
            Serve(StartPath, 500, new { });

            Assert.False(PanelLayoutVM.Instance.preToLive());

            Assert.False(MyLiveInfo.Instance.bIsLiving);
            Assert.Equal(LiveState.READY_TO_LIVE, PanelLayoutVM.Instance.iLivingState);
        }

        [Fact]
        public void LiveEndNoticeOfTheRoomEndsTheLive()
        {
            ChoicesStored("Ending chess");
            MyLiveInfo info = MyLiveInfo.Instance;
            info.lRoomId = 9301;
            info.bIsLiving = true;

            Assert.True(Wait.Until(() =>
            {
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

            OBSControl.Instance.Exit();
            Assert.Equal(LiveState.OBS_UNKNOW_EXIT, vm.iLivingState);

            ObsManager.Instance.StartObs();
            Assert.Equal(LiveState.READY_TO_LIVE, vm.iLivingState);

            LoginImpl.Instance.Logout();
            Assert.Equal(LiveState.NO_LOGIN, vm.iLivingState);
        }
    }
}
