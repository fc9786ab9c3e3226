/*
 * Holds two shapes of live-room data returned by the server: RspLiveRoomInfo types every field as
 * object so any JSON kind is accepted, while RspStartLive, filled by StartLive.Invoke through
 * System.Text.Json, gives several fields concrete string or numeric types.
 */
namespace Syvolio.MainFrame.HttpApis
{
    // startlive 返回信息
    public class RspLiveRoomInfo
    {

        /// <summary>
        /// System.Text.Json stores each object property as a JsonElement, so readers must check its
        /// ValueKind before converting it.
        /// </summary>
        public object authenticatedAnchor { get; set; }
        // 主播头像左上角
        public object avatarBoxUrl { get; set; }
        public object lcidText { get; set; }
        // 观众人数
        public object viewerNum { get; set; }
        // 直播状态
        public object onlineStatus { get; set; }
        public object endLiveTime { get; set; }
        // 主播名字
        public object anchorName { get; set; }
        // 房间截图
        public object roomScreenshots { get; set; }
        public object anchorScreenshots { get; set; }
        // 背景图片
        public object backgroundImg { get; set; }
        public object createdTime { get; set; }
        // roomid
        public object id { get; set; }
        public object isPlayback { get; set; }
        /// <summary>
        /// 3:挂件模式；4:幻灯片模式；6:解说模式；7：其他，永远创建游戏。
        /// </summary>
        public object roomType { get; set; }
        public object lcid { get; set; }
        public object anchorCountryCode { get; set; }
        // 主播头像
        public object anchorAvatarUrl { get; set; }
        public object roomTypeName { get; set; }
        public object isLottery { get; set; }
        public object anchorId { get; set; }
        //关注主播数
        public object follow { get; set; }
        public object liveId { get; set; }
        public object userId { get; set; }
        //房间名
        public object roomTheme { get; set; }
        public object liveStreamStatus { get; set; }
        // 主播粉丝数
        public object fanCount { get; set; }
        public object roomSort { get; set; }
        public object businessType { get; set; }
    }

    /// <summary>
    /// Deserialized with default options, so each property name must match its JSON key in exact
    /// case; unknown keys are ignored, and absent ones keep their defaults, 0 for numbers and null
    /// otherwise.
    /// </summary>
    public class RspStartLive
    {
        public object authenticatedAnchor { get; set; }
        /// <summary>
        /// String properties accept only JSON strings or null; a number arriving in one makes
        /// deserialization throw.
        /// </summary>
        public string avatarBoxUrl { get; set; }
        public string lcidText { get; set; }
        public object viewerNum { get; set; }
        public object onlineStatus { get; set; }
        public object endLiveTime { get; set; }
        public string anchorName { get; set; }
        public string roomScreenshots { get; set; }
        public string backgroundImg { get; set; }
        public string createdTime { get; set; }
        /// <summary>
        /// id, lcid, anchorId and businessType need a JSON number: a quoted number or null makes
        /// deserialization throw, which StartLive.Invoke catches and turns into a null result.
        /// </summary>
        public long id { get; set; }
        public object isPlayback { get; set; }
        public object roomType { get; set; }
        public int lcid { get; set; }
        public string anchorCountryCode { get; set; }
        public string anchorAvatarUrl { get; set; }
        public string roomTypeName { get; set; }
        public object isLottery { get; set; }
        public long anchorId { get; set; }
        public object follow { get; set; }
        public object liveId { get; set; }
        public object userId { get; set; }
        public string roomTheme { get; set; }
        public object liveStreamStatus { get; set; }
        public object fanCount { get; set; }
        public object roomSort { get; set; }
        public int businessType { get; set; }
    }

}
