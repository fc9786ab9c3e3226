/*
 * Registers or logs in a user by POSTing the account token, ids, country and language to the user
 * endpoint. The reply is handled like the room queries: only a 200 reply whose result is a
 * non-empty JSON string is parsed, here into RspLiveRoomInfo, and any other outcome returns null,
 * with exceptions logged first.
 */
using BelvaTra.Log;
using Syvolio.MsgMgr.HttpRequest;
using System.Text.Json;
using System.Threading.Tasks;

namespace Syvolio.MainFrame.HttpApis
{
    //用户注册或登录
    public class RegisterOrLogin
    {
        private static string url = "/oversea/syvolio/api/v1/user/registerOrLogin";
        public static async Task<RspLiveRoomInfo> Invoke(long uid, string token,  int lcid, string countryCode)
        {
            RspLiveRoomInfo result = null;
            try
            {
                var mapParams = BaseRequestInfo.MakeParamers();
                mapParams.Add("bizToken", token);
                mapParams.Add("accountType", "0");  // 账号体系类型，0-UDB，1-Google，5-公共账号中心，其他-个性账号中心；游客账号003
                // userId is always sent as "0"; the caller's uid travels as udbUserId instead.
                mapParams.Add("userId", "0");
                mapParams.Add("countryCode", System.Convert.ToString(countryCode));
                mapParams.Add("lcid", System.Convert.ToString(lcid));
                mapParams.Add("udbUserId", System.Convert.ToString(uid));
                mapParams.Add("udbDeviceType", "PC");
                mapParams.Add("version", "1.0");
                mapParams["keyType"] = "2";

                // Unlike the room queries this call uses POST, with the same text mode for the
                // reply.
                var rsp = await HttpHelper.Instance.HttpRequest(url, mapParams, HttpHelper.METHOD_POST, null, HttpHelper.MODE_TEXT);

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
