/*
 * Requests the room language list with keyType set to 2 and parses the text reply into
 * RspLiveLangList. The reply's result must be a non-empty string of JSON; anything else yields
 * null, and any exception is logged and also yields null.
 */
using System.Collections.Generic;
using BelvaTra.Log;
using Syvolio.MsgMgr.HttpRequest;
using System.Text.Json;
using System.Threading.Tasks;

namespace Syvolio.MainFrame.HttpApis
{
    //获取厅房语言列表
    public class LiveLangList
    {
        private static string url = "/oversea/syvolio/api/v1/live/liveLangList";
        public static async Task<RspLiveLangList> Invoke()
        {
            RspLiveLangList result = null;
            try
            {
                var mapParams = BaseRequestInfo.MakeParamers();
                mapParams["keyType"] = "2";

                var rsp = await HttpHelper.Instance.HttpRequest(url, mapParams, HttpHelper.METHOD_GET, null, HttpHelper.MODE_TEXT);

                // If result is null, GetType throws, so a 200 reply without a result lands in the
                // catch and is logged.
                if (rsp != null && rsp.code == 200 && rsp.data.result.GetType() == typeof(string))
                {
                    string data = rsp.data.result as string;
                    if (data.Length > 0)
                    {
                        // Each JSON entry becomes a LangItem, so its keys must match lcid, code,
                        // name and value.
                        result = JsonSerializer.Deserialize<RspLiveLangList>(data);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logging.Impl.Exception($"Exception: {ex}");
            }
            return result;
        }

    }

    public class RspLiveLangList
    {
        public class LangItem
        {
            public int lcid { set; get; }
            public string code { set; get; }
            public string name { set; get; }
            public string value { set; get; }
        }

        public List<LangItem> worldLangDetailList { set; get; }
    }
}
