// Stand-in for the maker's report clients. Event tracking goes as GET requests to the tracking
// pixel URL given at init; quota reports go as JSON posts to the quota server given at init.
// Both servers are *.example hosts, answered here by the loopback HTTP stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace BelvaTra.Report
{
    public class RealTimeQuotaReportMultipleDimAndFiled
    {
        public string sTable { get; set; } = "";
        public string sReportModule { get; set; } = "";
        public string sReportType { get; set; } = "";
        public Dictionary<string, string> DimsKeyValue { get; set; }
        public Dictionary<string, double> FieldsKeyValue { get; set; }
    }

    public class TickTimeQuotaReportMultipleDimAndFiled
    {
        public Dictionary<string, string> DimsKeyValue { get; set; }
        public Dictionary<string, double> FieldsKeyValue { get; set; }
    }

    internal static class ReportHttp
    {
        internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        internal static void Send(Func<Task<HttpResponseMessage>> request)
        {
            Task.Run(async () =>
            {
                try
                {
                    (await request()).Dispose();
                }
                catch (Exception e)
                {
                    BelvaTra.Log.Logging.Impl.Error("report failed: " + e.Message);
                }
            });
        }
    }

    public static class ReportProxy
    {
        private static Func<string, string> _machineInfo = key => "";
        private static string _url;
        private static Dictionary<string, string> _base = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> _heartKeys = new Dictionary<string, string>();

        public static Task InitReportModule()
        {
            return Task.CompletedTask;
        }

        public static void SetMachineInfoFunc(Func<string, string> func)
        {
            _machineInfo = func ?? (key => "");
        }

        public static void InitDataReport(string pro, string ver, string cha, string dty, string url)
        {
            _url = url;
            _base = new Dictionary<string, string>
            {
                ["pro"] = pro, ["ver"] = ver, ["cha"] = cha, ["dty"] = dty,
                ["os"] = _machineInfo("os_version"), ["dev"] = _machineInfo("device_name"), ["mid"] = _machineInfo("machine_id")
            };
        }

        public static void UnInit()
        {
            _url = null;
        }

        public static void HiiseeSetGuid(string guid)
        {
            _base["guid"] = guid;
        }

        public static void HiiseeStartUp(long uid)
        {
            _base["uid"] = uid.ToString();
            HiiseeEvent("sys/startup", "");
        }

        public static void HiiseeEndUp()
        {
            HiiseeEvent("sys/endup", "");
            _base.Remove("uid");
        }

        public static void HiiseeEvent(string sEvent, string sDesc)
        {
            HiiseeEventWithPropParam(sEvent, sDesc, null);
        }

        public static void HiiseeEventWithPropParam(string sEvent, string sDesc, List<Tuple<string, string>> props)
        {
            var query = new Dictionary<string, string>(_base) { ["eid"] = sEvent, ["eid_desc"] = sDesc };
            lock (_heartKeys)
            {
                foreach (var kv in _heartKeys) query[kv.Key] = kv.Value;
            }
            foreach (var p in props ?? new List<Tuple<string, string>>()) query[p.Item1] = p.Item2;
            string url = _url;
            if (url == null)
            {
                return;
            }
            url += "?" + string.Join("&", query.Select(kv => kv.Key + "=" + Uri.EscapeDataString(kv.Value ?? "")));
            ReportHttp.Send(() => ReportHttp.Client.GetAsync(url));
        }

        /// <summary>Keeps a key sent with every later event; bInsert false removes it.</summary>
        public static void HiiseeHeartKey(string sKey, string sValue, bool bInsert)
        {
            lock (_heartKeys)
            {
                if (bInsert) _heartKeys[sKey] = sValue;
                else _heartKeys.Remove(sKey);
            }
        }
    }

    public static class QuotaReportProxy
    {
        private static string _url;
        private static Dictionary<string, object> _base = new Dictionary<string, object>();

        public static void QuotaInit(long uid, string channel, string product, string version, string servant, string url, bool bHttp)
        {
            _url = url.TrimEnd('/') + "/" + servant;
            _base = new Dictionary<string, object> { ["uid"] = uid, ["channel"] = channel, ["product"] = product, ["version"] = version };
        }

        public static void UnInit()
        {
            _url = null;
        }

        public static void RealTimeMultipleDimAndFiledReport(RealTimeQuotaReportMultipleDimAndFiled item)
        {
            if (item == null)
            {
                return;
            }
            Post(new Dictionary<string, object>(_base)
            {
                ["table"] = item.sTable, ["module"] = item.sReportModule, ["type"] = item.sReportType,
                ["dims"] = item.DimsKeyValue, ["fields"] = item.FieldsKeyValue
            });
        }

        /// <summary>Sends the report and returns the JSON that was sent ("" when not initialised).</summary>
        public static string TickTimeMultipleDimAndFiledReport(TickTimeQuotaReportMultipleDimAndFiled item)
        {
            return Post(new Dictionary<string, object>(_base) { ["dims"] = item?.DimsKeyValue, ["fields"] = item?.FieldsKeyValue, ["tick"] = DateTime.UtcNow.Ticks });
        }

        private static string Post(Dictionary<string, object> report)
        {
            string url = _url;
            if (url == null)
            {
                return "";
            }
            string json = JsonSerializer.Serialize(report);
            ReportHttp.Send(() => ReportHttp.Client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")));
            return json;
        }
    }
}
