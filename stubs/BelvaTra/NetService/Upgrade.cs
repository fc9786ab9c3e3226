// Stand-in for the gateway's "upgrade" proxy (servant nimoui, function httpProxy, proxy name
// "upgrade"): it answers the client's update check from the data the run supplies, a text file
// named by the SYVOLIO_UPGRADE environment variable with one "key value" per line:
//   version 5.1.0.0                         the latest version
//   url http://update.example/pc_5.1.0.0.7z the package
//   md5 <md5 of the package>
//   type 2                                  the update type sent with a newer version (default 2)
//   desc <a line of the description>        (repeatable)
// A latest version above the one the client sends is offered; otherwise, or with no data, the
// answer is "no update". The request and answer structs belong to the client, so they are read
// and written here by their tags (the answer, HttpProxyRsp, is one text at tag 0).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Wup;
using Wup.Jce;

namespace BelvaTra.NetService
{
    public static class Upgrade
    {
        public const string DataVariable = "SYVOLIO_UPGRADE";

        /// <summary>Registered by the gateway for nimoui/httpProxy; other proxy names pass.</summary>
        internal static JceStruct Answer(UniPacket req)
        {
            ProxyReq proxy = req.Get<ProxyReq>(WupHelper.RequestName);
            if (proxy == null || proxy.sProxyName != "upgrade")
            {
                return null;
            }
            string client = JsonDocument.Parse(proxy.sContent).RootElement.GetProperty("appVersion").GetString();
            var data = Data();
            data.TryGetValue("version", out var latest);
            bool newer = Version.TryParse(latest?[0], out var l) && Version.TryParse(client, out var c) && l > c;
            object result = newer
                ? new
                {
                    operationCode = int.Parse(data.TryGetValue("type", out var type) ? type[0] : "2"),
                    versionName = latest[0],
                    homePageUrl = data.TryGetValue("url", out var url) ? url[0] : "",
                    md5 = data.TryGetValue("md5", out var md5) ? md5[0] : "",
                    upgradeDesc = data.TryGetValue("desc", out var desc) ? desc : new List<string>(),
                }
                : new { operationCode = 1, versionName = client, homePageUrl = "", md5 = "", upgradeDesc = (List<string>)null };
            string body = JsonSerializer.Serialize(new { code = 200, message = "", data = new { result = JsonSerializer.Serialize(result), keyType = 0 } });
            return new Gateway.TextAnswer { sText = body };
        }

        // The values of each key in the data file, in file order.
        private static Dictionary<string, List<string>> Data()
        {
            var data = new Dictionary<string, List<string>>();
            string path = Environment.GetEnvironmentVariable(DataVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return data;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] kv = line.Trim().Split(' ', 2);
                if (kv.Length == 2)
                {
                    if (!data.TryGetValue(kv[0], out var values))
                    {
                        data[kv[0]] = values = new List<string>();
                    }
                    values.Add(kv[1].Trim());
                }
            }
            return data;
        }

        // HttpProxyReq: tag 0 proxy name, tag 1 JSON content.
        internal sealed class ProxyReq : JceStruct
        {
            public string sProxyName = "";
            public string sContent = "";

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(sProxyName, 0);
                _os.Write(sContent, 1);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                sProxyName = _is.Read(sProxyName, 0, false);
                sContent = _is.Read(sContent, 1, false);
            }
        }
    }
}
