/*
 * Tests MsgServer and related pieces against the shared client fixture. The cases are the launch
 * guid from the gateway, saved to and loaded from the XML config, and pushes routed to registered
 * handlers. They also cover VerifyToken and RegisterGroup requests carrying the values they were
 * given, config key storage, feedback with a log upload over the fixture's HTTP server, a
 * collectLog push, and quota reports. Most checks poll with Wait.Until because MsgServer talks to
 * the gateway and HTTP in the background.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using BelvaTra.LoginProxy;
using BelvaTra.NetService;
using LoopbackHttp;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Report;
using Wup;
using Xunit;
using ZENTERIX;

namespace Syvolio.Tests.MsgMgr
{
    [Collection("client")]
    public class MsgServerTests
    {
        /// <summary>
        /// Returns an empty string when the file or its Guid element is missing, so callers can
        /// poll until the value has 32 characters.
        /// </summary>
        static string SavedGuid()
        {
            if (!File.Exists(MsgServer.g_sConfigPath)) return "";
            var doc = new XmlDocument();
            doc.Load(MsgServer.g_sConfigPath);
            return doc.DocumentElement["Guid"]?.InnerText ?? "";
        }

        [Fact]
        public void StartGetsLaunchGuidFromGatewayAndSavesIt()
        {
            // Polls until the start has saved a 32-character guid.
            Assert.True(Wait.Until(() => SavedGuid().Length == 32));
            Assert.Equal(SavedGuid(), MsgServer.Instance.m_sExeGuid);
            Assert.Equal(SavedGuid(), MsgServer.Instance.m_UserId.sGuid);
        }

        [Fact]
        public void StartLoadsBothGuidAndDeviceAsSaved()
        {
            Assert.True(Wait.Until(() => SavedGuid().Length == 32));
            // The original text is kept so the finally block can restore the file exactly.
            string saved = File.ReadAllText(MsgServer.g_sConfigPath);
            var doc = new XmlDocument();
            doc.Load(MsgServer.g_sConfigPath);
            // As SaveLocalConfig writes it: Guid, then Device.
            doc.DocumentElement["Device"].InnerText = "device-1";
            doc.Save(MsgServer.g_sConfigPath);
            try
            {
                // UsingConfig is private, so the test calls it through reflection to reload the
                // edited file.
                typeof(MsgServer).GetMethod("UsingConfig", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MsgServer.Instance, null);
                Assert.Equal(SavedGuid(), MsgServer.Instance.m_sExeGuid);
                Assert.Equal("device-1", MsgServer.Instance.m_sDeviceId);
            }
            finally
            {
                File.WriteAllText(MsgServer.g_sConfigPath, saved);
                // Resetting the device id keeps later tests in the collection from seeing
                // device-1.
                MsgServer.Instance.m_sDeviceId = "";
            }
        }

        [Fact]
        public void RegisteredPushHandlerReceivesPushedUri()
        {
            List<byte> got = null;
            MsgServer.Instance.RegisterPush(777001, bytes => got = bytes);

            // The push is repeated on every poll until the handler has run, so a push made before
            // the registration takes effect is not the only one.
            Assert.True(Wait.Until(() => { Gateway.Push(777001, new ZenteRixUdbNotify { sMsg = "hi" }); return got != null; }));
            Assert.Equal("hi", got.ToArray().ByteToResp<ZenteRixUdbNotify>().sMsg);
        }

        [Fact]
        public async Task VerifyTokenAndRegisterGroupSendWhatTheyAreGiven()
        {
            WSVerifyZenterixTokenReq verify = null;
            WSRegisterGroupReq register = null;
            Gateway.On((int)ENUM_CMD_ID.ECI_WS_VERIFY_ZENTERIX_TOKEN, b => { verify = b.ByteToResp<WSVerifyZenterixTokenReq>(); return new WSVerifyZenterixTokenRsp(); });
            Gateway.On((int)ENUM_CMD_ID.ECI_WS_REGISTER_GROUP, b => { register = b.ByteToResp<WSRegisterGroupReq>(); return new WSRegisterGroupRsp(); });
            // Any exception from the login is swallowed; the token read next must still be
            // non-empty.
            try { await LoginProxyService.Instance.LoginAsync(ClientFixture.Account, ClientFixture.Password); } catch { }
            int type = 0; string token = "";
            LoginProxyService.Instance.GetOTP(ref type, ref token);

            // The gateway handlers capture the requests these two calls send.
            MsgServer.Instance.VerifyToken(ClientFixture.Uid);
            MsgServer.Instance.RegisterGroup(new List<string> { "live:1", "chat:1" });

            Assert.True(Wait.Until(() => verify != null && register != null));
            Assert.Equal(ClientFixture.Uid, verify.tId.lUid);
            Assert.Equal(token, verify.tId.sToken);
            Assert.NotEqual("", token);
            Assert.Equal(new[] { "live:1", "chat:1" }, register.vGroupId);
        }

        [Fact]
        public void ConfigValueReadsBackWhatWasSet()
        {
            // Setting an existing key again must succeed and overwrite the value, and a missing
            // key reads as an empty string.
            Assert.True(Tools.setConfigValue("test_key", "v1"));
            Assert.True(Tools.setConfigValue("test_key", "v2"));
            Assert.Equal("v2", Tools.getConfigValue("test_key"));
            Assert.Equal("", Tools.getConfigValue("missing_key"));
        }

        [Fact]
        public async Task ReportLogPostsFeedbackAndUploadsLogsUnderItsId()
        {
            await MsgServer.Instance.ReportLog("detail", MsgServer.step_type.exit);

            var feedback = ClientFixture.Http.Received.Last(r => r.Url.AbsolutePath == "/addFeedBack");
            Assert.Equal("other", feedback.Query["fbType"]);
            // Only the upload request carrying fbId ties the log to the feedback.
            var upload = ClientFixture.Http.Received.Last(r => r.Url.AbsolutePath == "/uploadLog" && r.Query.ContainsKey("fbId"));
            // The log server stand-in keeps the files under the feedback id it gave.
            string kept = Path.Combine(ClientFixture.Uploads, upload.Query["fbId"], upload.Query["name"]);
            Assert.True(File.Exists(kept) && new FileInfo(kept).Length > 0);
            // The stored feedback id is cleared once the upload is done.
            Assert.Equal("", Tools.getConfigValue("updatelog_feedback_id"));
        }

        [Fact]
        public void CollectLogPushUploadsLogs()
        {
            string request = "{\"msgType\":\"collectLog\",\"details\":{\"appId\":8000,\"deviceType\":8}}";

            Gateway.Push(10220051, new ZenteRixUdbNotify { sMsg = request });

            // The request JSON must come back verbatim as the request query parameter of some HTTP
            // call.
            Assert.True(Wait.Until(() => ClientFixture.Http.Received.Any(r => r.Query.TryGetValue("request", out var q) && q == request)));
        }

        [Fact]
        public void QuotaReportCarriesItsDimensionsAndFields()
        {
            // Reports type test.type with code 7 and one extra dimension.
            ReportModule.ReportNomal("test.type", "tests", "7", "quota", new Dictionary<string, string> { ["extra"] = "x" });

            HttpRequestData sent = null;
            // Polls for the latest HTTP body that names the report type.
            Assert.True(Wait.Until(() => (sent = ClientFixture.Http.Received.LastOrDefault(r => r.BodyText.Contains("\"test.type\""))) != null));
            var json = System.Text.Json.JsonDocument.Parse(sent.BodyText).RootElement;
            var dims = json.GetProperty("dims");
            Assert.Equal("x", dims.GetProperty("extra").GetString());
            Assert.Equal("7", dims.GetProperty("code").GetString());
            // The platform dimension comes from the reporter, not from the caller.
            Assert.Equal("pc_exepush", dims.GetProperty("platform").GetString());
            Assert.True(json.GetProperty("fields").TryGetProperty("uid", out _));
        }
    }
}
