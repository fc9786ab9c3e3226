using Syvolio.MainFrame.HttpApis;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;

namespace Syvolio.MainFrame.Module.AnchorPanel.Tools
{
    /// <summary>
    /// The live-room requests of the anchor panel, made through the HTTP API wrappers (HttpApis).
    /// The replies come back as the JCE types the panel works with.
    /// </summary>
    public static class StreamFunc
    {
        /// <summary>
        /// iRetCode 0 with the reply in rsp, or non-zero with what failed in sDesc. sDesc is never
        /// null, because callers compare it with "".
        /// </summary>
        public class ServerRsp
        {
            public int iRetCode { get; set; }
            public string sDesc { get; set; } = "";
            public object rsp { get; set; }
        }

        /// <summary>
        /// rsp is a List&lt;WorldLangEntity&gt;.
        /// </summary>
        public static async Task<ServerRsp> GetLiveLangList()
        {
            RspLiveLangList rsp = await LiveLangList.Invoke();
            if (rsp == null || rsp.worldLangDetailList == null)
            {
                return Failed("Failed to get the list of languages");
            }
            List<WorldLangEntity> langs = new List<WorldLangEntity>();
            foreach (var item in rsp.worldLangDetailList)
            {
                langs.Add(new WorldLangEntity { lcid = item.lcid, code = item.code ?? "", name = item.name ?? "", value = item.value ?? "" });
            }
            return new ServerRsp { rsp = langs };
        }

        /// <summary>
        /// rsp is a List&lt;GameEntity&gt;.
        /// </summary>
        public static async Task<ServerRsp> GetGameList()
        {
            ReqGameListForSyvolioAssist rsp = await GameListForSyvolioAssist.Invoke();
            if (rsp == null || rsp.gameDetailList == null)
            {
                return Failed("Failed to get the list of games");
            }
            List<GameEntity> games = new List<GameEntity>();
            foreach (var item in rsp.gameDetailList)
            {
                games.Add(new GameEntity { id = (int)item.id, name = item.name ?? "", businessType = item.businessType });
            }
            return new ServerRsp { rsp = games };
        }

        /// <summary>
        /// The signed-in anchor's room; rsp is a LiveRoomView (id 0 when the anchor has no room
        /// yet).
        /// </summary>
        public static async Task<ServerRsp> GetLiveRoomInfo()
        {
            int lcid;
            int.TryParse(DataCenter.Instance.sUILcid, out lcid);
            RspLiveRoomInfo rsp = await LiveRoomInfo.Invoke(LoginImpl.Instance.m_lUid, LoginImpl.Instance.GetOTP().Value ?? "", lcid);
            if (rsp == null)
            {
                return Failed("Failed to get the room information");
            }
            return new ServerRsp
            {
                rsp = new LiveRoomView
                {
                    id = Number(rsp.id),
                    roomTheme = Text(rsp.roomTheme),
                    roomType = Number(rsp.roomType),
                    roomTypeName = Text(rsp.roomTypeName),
                    roomSort = (int)Number(rsp.roomSort),
                    businessType = (int)Number(rsp.businessType),
                    lcid = (int)Number(rsp.lcid),
                    lcidText = Text(rsp.lcidText),
                    anchorId = Number(rsp.anchorId),
                    userId = Number(rsp.userId),
                    anchorName = Text(rsp.anchorName),
                    anchorAvatarUrl = Text(rsp.anchorAvatarUrl),
                    anchorCountryCode = Text(rsp.anchorCountryCode),
                }
            };
        }

        /// <summary>
        /// Sends the room's title, category (roomType), language (lcid) and business type with the
        /// live-room start call, which creates the room when there is none. Returns "" when the
        /// server took them, else what failed.
        /// </summary>
        public static async Task<string> updateLivingInfo(string title, long roomType, int lcid, int businessType)
        {
            MyLiveInfo info = MyLiveInfo.Instance;
            RspStartLive rsp = await StartLive.Invoke(LoginImpl.Instance.m_lUid, LoginImpl.Instance.GetOTP().Value ?? "",
                info.sNick, info.lRoomId, title, info.roomSort, (int)roomType, lcid, businessType);
            return rsp != null ? "" : "Failed to update the room information";
        }

        private static ServerRsp Failed(string sDesc)
        {
            return new ServerRsp { iRetCode = -1, sDesc = sDesc };
        }

        /// <summary>
        /// The room info's values are JsonElements: strings as they are, numbers as their text,
        /// null or absent as "".
        /// </summary>
        private static string Text(object value)
        {
            if (value is JsonElement e)
            {
                if (e.ValueKind == JsonValueKind.String)
                {
                    return e.GetString();
                }
                return e.ValueKind == JsonValueKind.Null || e.ValueKind == JsonValueKind.Undefined ? "" : e.GetRawText();
            }
            return value == null ? "" : value.ToString();
        }

        private static long Number(object value)
        {
            long n;
            return long.TryParse(Text(value), out n) ? n : 0;
        }
    }
}
