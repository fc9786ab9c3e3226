/*
 * Fetches a game list from a fixed HTTP endpoint and maps the reply into
 * ReqGameListForSyvolioAssist. Invoke builds the parameter map, sends a GET through HttpHelper,
 * and on a code of 200 turns the untyped result object into the typed class by serializing it to
 * JSON and reading it back. A null or non-200 reply, or any exception, leaves the returned value
 * null, so callers must check for null.
 */
using BelvaTra.Log;
using Syvolio.MsgMgr.HttpRequest;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;


namespace Syvolio.MainFrame.HttpApis
{
    public class GameListForSyvolioAssist
    {
        private static string url = "/oversea/syvolio/api/v2/game/gameListForSyvolioAssist";
        public static async Task<ReqGameListForSyvolioAssist> Invoke()
        {
            ReqGameListForSyvolioAssist result = null;
            try
            {
                var mapParams = BaseRequestInfo.MakeParamers();

                // The fixed path suffix is appended to the base route, so nothing in the URL
                // varies per call.
                var strUrl = url + "/1033/cn";

                var rsp = await HttpHelper.Instance.HttpRequest(strUrl, mapParams, HttpHelper.METHOD_GET, null, 0);
                if (rsp != null && rsp.code == 200)
                {
                    // The JSON round trip turns whatever object the helper produced into GameItem
                    // records; System.Text.Json matches names case-sensitively by default, so JSON
                    // keys must match gameDetailList and the GameItem names exactly.
                    var objectSerialized = JsonSerializer.Serialize(rsp.data.result);
                    result = JsonSerializer.Deserialize<ReqGameListForSyvolioAssist>(objectSerialized);
                }
            }
            catch (System.Exception ex)
            {
            }
            return result;

        }
    }

    public class ReqGameListForSyvolioAssist
    {
        public class GameItem
        {
            public long id { set; get; }
            public string name { set; get; }
            public int sort { set; get; }
            public string pcLogo { set; get; }
            public string appLogo { set; get; }
            public string recommendColumnIcon { set; get; }
            public string recommendGameIcon { set; get; }
            public string headImage { set; get; }
            public string mobileGamesIcon { set; get; }
            public int type { set; get; }
            public string gameAddr { set; get; }
            public int status { set; get; }
            public long createTime { set; get; }
            public long updateTime { set; get; }
            public string nameLang { set; get; }
            public int switchStatus { set; get; }
            public int businessType { set; get; }
            public string introduction { set; get; }
            public string introductionLang { set; get; }
            public string webHeadImage { set; get; }
        }

        public List<GameItem> gameDetailList { set; get; }
    }
}
