/*
 * Calls the LiveLangList, GameListForSyvolioAssist, LiveRoomInfo and RegisterOrLogin wrappers
 * against the client fixture's HTTP host and checks what they return. The first two read lists the
 * host already serves. The last two first queue a one-off answer with ClientFixture.AnswerOnce for
 * a given path and status.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Syvolio.MainFrame.HttpApis;
using Xunit;

namespace Syvolio.Tests.Data
{
    /// <summary>
    /// The HTTP API wrappers against the stand-in of the API host (ApiData.json's lists).
    /// </summary>
    [Collection("client")]
    public class HttpApisTests
    {
        [Fact]
        public async Task LanguageListComesBackParsedFromTextResult()
        {
            RspLiveLangList langs = await LiveLangList.Invoke();

            Assert.NotNull(langs);
            Assert.Equal(new[] { 1033, 1046, 3082 }, langs.worldLangDetailList.Select(l => l.lcid));
            Assert.Equal("Português", langs.worldLangDetailList[1].value);
        }

        [Fact]
        public async Task GameListComesBackParsedFromJsonResult()
        {
            ReqGameListForSyvolioAssist games = await GameListForSyvolioAssist.Invoke();

            Assert.NotNull(games);
            var game = games.gameDetailList[0];
            Assert.Equal((3L, "Chess", 1), (game.id, game.name, game.sort));
            Assert.Equal(3, games.gameDetailList.Count);
        }

        [Fact]
        public async Task RoomInfoAsksForUidAndLcidInPathAndBindsAnchorScreenshots()
        {
            // The stand-in sends no screenshots.
            ClientFixture.AnswerOnce("/oversea/syvolio/api/v1/liveRoom/liveRoomInfo--42-1033", 200, new
            {
                anchorName = "Ann",
                anchorScreenshots = new[] { new { screenshotKey = 1, url = "http://img.example/1.jpg" } },
            });

            // The uid 42 and lcid 1033 are the two numbers in the answered path, so the answer is
            // matched only if both go into the path in that order.
            RspLiveRoomInfo room = await LiveRoomInfo.Invoke(42, "token", 1033);

            Assert.NotNull(room);
            // The fields come back as JsonElement, so they are read through GetString and
            // GetArrayLength.
            Assert.Equal("Ann", ((JsonElement)room.anchorName).GetString());
            Assert.Equal(1, ((JsonElement)room.anchorScreenshots).GetArrayLength());
        }

        [Fact]
        public async Task ReplyWithCodeOtherThan200GivesNull()
        {
            // The 401 answer has a body that would parse as room info, so a null result comes from
            // the status, not from a body that failed to parse.
            ClientFixture.AnswerOnce("/oversea/syvolio/api/v1/user/registerOrLogin", 401, new { anchorName = "Ann" });

            RspLiveRoomInfo rsp = await RegisterOrLogin.Invoke(42, "token", 1033, "BR");

            Assert.Null(rsp);
            // The POST is still recorded, which shows the request went out before the status was
            // checked.
            Assert.Contains(ClientFixture.Http.Received, r => r.Method == "POST" && r.Url.AbsolutePath == "/oversea/syvolio/api/v1/user/registerOrLogin");
        }
    }
}
