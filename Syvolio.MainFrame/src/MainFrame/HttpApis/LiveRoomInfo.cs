/*
 * Fetches basic live room information for an anchor and parses the JSON text into RspLiveRoomInfo.
 * The anchor id is sent both as a parameter and inside the path; a null return means a non-200
 * reply, an empty or non-string body, or a logged exception.
 */
using BelvaTra.Log;
using Syvolio.MsgMgr.HttpRequest;
using System.Text.Json;
using System.Threading.Tasks;

namespace Syvolio.MainFrame.HttpApis
{
    //获取直播间基础信息
    public class LiveRoomInfo
    {
        private static string url = "/oversea/syvolio/api/v1/liveRoom/liveRoomInfo";
        public static async Task<RspLiveRoomInfo> Invoke(long uid, string token, int lcid)
        {
            RspLiveRoomInfo result = null;
            try
            {
                var mapParams = BaseRequestInfo.MakeParamers();
                mapParams.Add("anchorId", System.Convert.ToString(uid));
                mapParams["keyType"] = "2";

                // Appends "--uid-lcid" to the route; for uid 12345 and lcid 1 the request goes to
                // liveRoomInfo--12345-1.
                string strUrl = string.Format("{0}--{1}-{2}", url, uid, lcid);
                var rsp = await HttpHelper.Instance.HttpRequest(strUrl, mapParams, HttpHelper.METHOD_GET, null, HttpHelper.MODE_TEXT);

                if (rsp != null && rsp.code == 200 && rsp.data.result.GetType() == typeof(string))
                {
                    string data = rsp.data.result as string;
                    if (data.Length > 0)
                    {
                        result = JsonSerializer.Deserialize<RspLiveRoomInfo>(data);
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

}
