/*
 * Starts a live session by sending a GET to the start-live endpoint with shared base parameters
 * plus room and anchor values, then deserializing a JSON string result into RspStartLive. A
 * non-200 code, a non-string or empty result, and any exception all yield null.
 */
using Syvolio.MsgMgr.HttpRequest;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.Json;

namespace Syvolio.MainFrame.HttpApis
{
    public class StartLive
    {
        private static string url = "/oversea/syvolio/api/v1/liveRoom/startLive";

        public static async Task<RspStartLive> Invoke(long uid, string token, string name, long roomId, string roomTitle, long roomSort, int roomType, int lcid, int businessType)
        {
            RspStartLive rsp = null;
            try
            {
                // Add throws if a key already exists; that exception is caught below, so Invoke
                // returns null.
                Dictionary<string, string> baseRequestInfo = BaseRequestInfo.MakeParamers();
                baseRequestInfo.Add("roomType", Convert.ToString(roomType));
                baseRequestInfo.Add("udbUserId", Convert.ToString(uid));
                baseRequestInfo.Add("roomId", Convert.ToString(roomId));
                baseRequestInfo.Add("roomTheme", Convert.ToString(roomTitle));
                baseRequestInfo.Add("version", "1.0");
                // uid is sent as both udbUserId and anchorId.
                baseRequestInfo.Add("anchorId", Convert.ToString(uid));
                baseRequestInfo.Add("udbDeviceType", "PC");
                baseRequestInfo.Add("bizToken", token);
                baseRequestInfo.Add("roomSort", Convert.ToString(roomSort));
                baseRequestInfo.Add("businessType", Convert.ToString(businessType));
                baseRequestInfo.Add("anchorName", Convert.ToString(name));
                baseRequestInfo.Add("lcid", Convert.ToString(lcid));
                // Indexer assignment overwrites any keyType already present instead of throwing.
                baseRequestInfo["keyType"] = "2";

                var strUrl = url ?? "";
                var ret = await HttpHelper.Instance.HttpRequest(strUrl, baseRequestInfo, HttpHelper.METHOD_GET, null, HttpHelper.MODE_TEXT);
                if (ret != null && ret.code == 200)
                {
                    // Only a string result is parsed; any other type leaves rsp null.
                    if (ret.data.result is string)
                    {
                        var data = ret.data.result as string;
                        if (data.Length > 0)
                        {
                            rsp = JsonSerializer.Deserialize<RspStartLive>(data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so callers see null.
                BelvaTra.Log.Logging.Impl.Exception($"Exception: {ex}");
            }

            return rsp;
        }
    }
}
