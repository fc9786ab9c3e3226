/*
 * Checks that generated Jce structs come back field for field after WriteTo into a JceOutputStream
 * and ReadFrom on a fresh instance. RoundTrip builds the target with new T(), so a field the read
 * skips keeps its constructor default instead of the value sent. The values used differ from those
 * defaults where they can.
 */
using System.Collections.Generic;
using Wup.Jce;
using Xunit;

namespace Syvolio.Tests.Data
{
    public class JceStructTests
    {
        static T RoundTrip<T>(T value) where T : JceStruct, new()
        {
            // The bytes are read from a new input stream over os.toByteArray, so the read sees
            // only what WriteTo wrote.
            var os = new JceOutputStream();
            value.WriteTo(os);
            var back = new T();
            back.ReadFrom(new JceInputStream(os.toByteArray()));
            return back;
        }

        [Fact]
        public void LiveRoomViewWithNestedStructsListsAndMapsSurvivesWriteAndRead()
        {
            // Covers a nested struct, lists of structs, a map from int to a list, and a list whose
            // items hold their own list, so each container kind is written and read at least once.
            var view = new LiveRoomView
            {
                id = 9001,
                roomTheme = "Evening chess",
                roomType = 3,
                anchorId = 4200042,
                isFollow = false,
                anchorScreenshots = new List<RoomScreenshotsView> { new RoomScreenshotsView { screenshotKey = 2, url = "http://img.example/2.jpg" } },
                starLiveRoomView = new StarLiveRoomView { id = 7, nickName = "Star" },
                anchorLabels = new List<AnchorLabelView> { new AnchorLabelView() },
                roomLineInfo = new RoomLineInfo
                {
                    lRoomId = 9001,
                    mLineInfo = new Dictionary<int, List<CdnLineInfo>> { { 4, new List<CdnLineInfo> { new CdnLineInfo { iBitRate = 2500, sFlvUrl = "http://cdn.example/a.flv" } } } },
                    vCodeLines = new List<CodeLine> { new CodeLine { iBitRate = 1200, vCdns = new List<CodeLineInfo> { new CodeLineInfo { sRtmpUrl = "rtmp://cdn.example/a" } } } },
                },
                superscriptText = "new",
            };

            LiveRoomView back = RoundTrip(view);

            Assert.Equal(9001, back.id);
            Assert.Equal("Evening chess", back.roomTheme);
            Assert.Equal(3, back.roomType);
            Assert.Equal(4200042, back.anchorId);
            Assert.False(back.isFollow);
            Assert.Equal("http://img.example/2.jpg", Assert.Single(back.anchorScreenshots).url);
            Assert.Equal("Star", back.starLiveRoomView.nickName);
            Assert.Single(back.anchorLabels);
            // mLineInfo[4] looks the key up, so the map key has to survive as well as the list
            // stored under it.
            Assert.Equal("http://cdn.example/a.flv", Assert.Single(back.roomLineInfo.mLineInfo[4]).sFlvUrl);
            Assert.Equal("rtmp://cdn.example/a", Assert.Single(Assert.Single(back.roomLineInfo.vCodeLines).vCdns).sRtmpUrl);
            Assert.Equal("new", back.superscriptText);
        }

        [Fact]
        public void AnchorLevelDetailRspCarriesItsErrorMessage()
        {
            // A non-zero iCode with an error text and an empty detail. The NotNull check below
            // shows an empty nested struct still comes back as an object.
            var back = RoundTrip(new AnchorLevelDetailRsp { iCode = 3, sErrMsg = "no level yet", detail = new AnchorLevelDetail() });

            Assert.Equal(3, back.iCode);
            Assert.Equal("no level yet", back.sErrMsg);
            Assert.NotNull(back.detail);
        }
    }
}
