using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using LoopbackHttp;
using Syvolio.MainFrame.HttpApis;
using Syvolio.MsgMgr.HttpRequest;
using Xunit;

namespace Syvolio.Tests.Data
{
    /// <summary>
    /// The HTTP API wrappers against the loopback stand-in of the API host.
    /// </summary>
    [Collection("client")]
    public class HttpApisTests
    {
        static string ApiHost => new Uri(HttpHelper.Instance.sHost).Host;

        /// <summary>
        /// The API host answers a path with the server's envelope {code, message, data:{result,
        /// keyType}}: with keyType 2 in the request the result is the JSON text of the data,
        /// otherwise the data itself.
        /// </summary>
        static void Serve(string path, int code, object result)
        {
            ClientFixture.Http.On(ApiHost, path, r =>
            {
                string form = r.Method == "POST" ? r.BodyText : r.Url.Query.TrimStart('?');
                bool asText = form.Split('&').Contains("keyType=2");
                var data = new { result = asText ? JsonSerializer.Serialize(result) : result, keyType = asText ? 2 : 0 };
                return HttpReply.Text(JsonSerializer.Serialize(new { code, message = "", data }));
            });
        }

        [Fact]
        public async Task LanguageListComesBackParsedFromTextResult()
        {
            Serve("/oversea/syvolio/api/v1/live/liveLangList", 200, new
            {
                worldLangDetailList = new[]
                {
                    new { lcid = 1033, code = "en", name = "English", value = "English" },
                    new { lcid = 1046, code = "pt", name = "Portuguese", value = "Português" },
                }
            });

            RspLiveLangList langs = await LiveLangList.Invoke();

            Assert.NotNull(langs);
            Assert.Equal(new[] { 1033, 1046 }, langs.worldLangDetailList.Select(l => l.lcid));
            Assert.Equal("Português", langs.worldLangDetailList[1].value);
        }

        [Fact]
        public async Task GameListComesBackParsedFromJsonResult()
        {
            Serve("/oversea/syvolio/api/v2/game/gameListForSyvolioAssist/1033/cn", 200, new
            {
                gameDetailList = new[]
                {
                    new { id = 5000000001L, name = "Chess", sort = 3, businessType = 1 },
                }
            });

            ReqGameListForSyvolioAssist games = await GameListForSyvolioAssist.Invoke();

            Assert.NotNull(games);
            var game = Assert.Single(games.gameDetailList);
            Assert.Equal(5000000001L, game.id);
            Assert.Equal("Chess", game.name);
            Assert.Equal(3, game.sort);
        }

        [Fact]
        public async Task RoomInfoAsksForUidAndLcidInPathAndBindsAnchorScreenshots()
        {
            Serve("/oversea/syvolio/api/v1/liveRoom/liveRoomInfo--42-1033", 200, new
            {
                anchorName = "Ann",
                anchorScreenshots = new[] { new { screenshotKey = 1, url = "http://img.example/1.jpg" } },
            });

            RspLiveRoomInfo room = await LiveRoomInfo.Invoke(42, "token", 1033);

            Assert.NotNull(room);
            Assert.Equal("Ann", ((JsonElement)room.anchorName).GetString());
            Assert.Equal(1, ((JsonElement)room.anchorScreenshots).GetArrayLength());
        }

        [Fact]
        public async Task ReplyWithCodeOtherThan200GivesNull()
        {
            Serve("/oversea/syvolio/api/v1/user/registerOrLogin", 401, new { anchorName = "Ann" });

            RspLiveRoomInfo rsp = await RegisterOrLogin.Invoke(42, "token", 1033, "BR");

            Assert.Null(rsp);
            Assert.Contains(ClientFixture.Http.Received, r => r.Method == "POST" && r.Url.AbsolutePath == "/oversea/syvolio/api/v1/user/registerOrLogin");
        }
    }
}
