/*
 * Sends requests to the business HTTP API and reads the common reply envelope into HttpRsp.
 * HttpHelper.Instance holds the host, which InitEnv picks, and one shared HttpClient. HttpRequest
 * builds the query or body, posts or gets, and returns null on any failure. BaseRequestInfo
 * supplies the common parameters, which callers extend before passing them in as mapParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using BelvaTra.Log;

namespace Syvolio.MsgMgr.HttpRequest
{
    /// <summary>
    /// 服务端的应答 {code, message, data:{result, keyType}}
    /// </summary>
    public class HttpRsp
    {
        public int code { get; set; }
        public string message { get; set; } = "";
        /// <summary>
        /// Thanks to these defaults, a reply without message or data still gives an empty message
        /// and a data object with keyType 0 and a null result.
        /// </summary>
        public HttpRspData data { get; set; } = new HttpRspData();
    }

    public class HttpRspData
    {
        /// <summary>
        /// keyType 2 的应答是文本（string），其余是 JSON（JsonElement）
        /// </summary>
        public object result { get; set; }
        public int keyType { get; set; }
    }

    /// <summary>
    /// 业务 HTTP 接口的访问，正式环境与测试环境各有一个主机
    /// </summary>
    public class HttpHelper
    {
        public static HttpHelper Instance { get; } = new HttpHelper();

        public const int METHOD_GET = 1;
        public const int METHOD_POST = 2;
        public const int MODE_TEXT = 2;

        /// <summary>
        /// One client serves all requests; a request running past 10 seconds throws, is caught
        /// below, and the call returns null.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string sHost { get; private set; } = "http://api.example";

        /// <summary>
        /// sHost is read when each request is built, so requests made before this call go to the
        /// default host.
        /// </summary>
        public void InitEnv(bool bDev)
        {
            sHost = bDev ? "http://api-test.example" : "http://api.example";
        }

        /// <summary>
        /// method 1 GET（参数在 URL 上），2 POST（表单）；body 不为空时作为 JSON 正文。
        /// mode 2 时字符串类型的 result 以 string 交回。失败返回 null。
        /// </summary>
        public async Task<HttpRsp> HttpRequest(string sPath, Dictionary<string, string> mapParams, int method, object body, int mode)
        {
            try
            {
                // A null value becomes empty, and keys and values are escaped: {"a":"x
                // y","b":null} gives "a=x%20y&b=". A null map gives an empty query.
                string query = string.Join("&", (mapParams ?? new Dictionary<string, string>())
                    .Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? "")));
                HttpResponseMessage response;
                if (method == METHOD_POST)
                {
                    // When a body is given, the parameters are not sent at all; only the JSON body
                    // goes out.
                    HttpContent content = body != null
                        ? new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json")
                        : new StringContent(query, Encoding.UTF8, "application/x-www-form-urlencoded");
                    response = await _http.PostAsync(sHost + sPath, content);
                }
                else
                {
                    // Any method other than METHOD_POST is a GET, and the "?" is added only when
                    // there are parameters.
                    response = await _http.GetAsync(sHost + sPath + (query.Length > 0 ? "?" + query : ""));
                }
                using (response)
                {
                    // A non-success status returns null without reading the body.
                    if (!response.IsSuccessStatusCode)
                    {
                        return null;
                    }
                    using (JsonDocument doc = JsonDocument.Parse(await response.Content.ReadAsStringAsync()))
                    {
                        JsonElement root = doc.RootElement;
                        HttpRsp rsp = new HttpRsp();
                        if (root.TryGetProperty("code", out JsonElement code))
                        {
                            // A code that is not a number or does not fit in an int throws here,
                            // and the whole call returns null.
                            rsp.code = code.GetInt32();
                        }
                        if (root.TryGetProperty("message", out JsonElement message) && message.ValueKind == JsonValueKind.String)
                        {
                            rsp.message = message.GetString();
                        }
                        if (root.TryGetProperty("data", out JsonElement data) && data.ValueKind == JsonValueKind.Object)
                        {
                            if (data.TryGetProperty("keyType", out JsonElement keyType) && keyType.ValueKind == JsonValueKind.Number)
                            {
                                rsp.data.keyType = keyType.GetInt32();
                            }
                            if (data.TryGetProperty("result", out JsonElement result) && result.ValueKind != JsonValueKind.Null)
                            {
                                // In text mode a string result is returned as a string. Everything
                                // else is cloned, because a JsonElement is unusable once its
                                // document is disposed at the end of this block.
                                rsp.data.result = mode == MODE_TEXT && result.ValueKind == JsonValueKind.String
                                    ? result.GetString()
                                    : (object)result.Clone();
                            }
                        }
                        return rsp;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"HttpRequest {sPath} failed: {e.Message}");
                return null;
            }
        }
    }

    public class BaseRequestInfo
    {
        /// <summary>
        /// 每个请求都带的公共参数；调用方再 Add 各自的参数，所以这里不放调用方的键
        /// </summary>
        public static Dictionary<string, string> MakeParamers()
        {
            // Builds a new dictionary on each call, so callers may Add to it. Add throws on a key
            // already present, so callers must not add these keys again. The guid, UA and language
            // are read at call time.
            return new Dictionary<string, string>
            {
                { "appId", "8000" },
                { "deviceType", "8" },
                { "guid", MsgServer.Instance.m_sExeGuid },
                { "ua", MsgServer.Instance.m_sExeUa },
                { "clang", Info.DataCenter.Instance.sUILcid },
            };
        }
    }
}
