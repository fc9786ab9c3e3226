/*
 * Boots and runs the client's messaging side through one shared MsgServer. On start it notes
 * whether a local login settings file exists, fixes the config file paths, starts logging and
 * picks the dev environment from a marker file. A background task then loads the stored guid and
 * device id, starts the net service, sends a launch request that may replace and save the guid,
 * and hooks login events. MsgServer also sends token verify and group register commands, keeps
 * login and websocket flags under one lock, and hands websocket pushes to callbacks registered by
 * uri. Tools reads language resources through WPF, keeps key/value pairs in the live-info XML file
 * and relaunches the app elevated.
 */
using BelvaTra.Log;
using BelvaTra.Logging;
using Syvolio.MsgMgr.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using Wup;
using Wup.Jce;

namespace Syvolio.MsgMgr
{
    public class MsgServer
    {
        /// <summary>
        /// State for group registration: the last group list sent, the request id of the latest
        /// register or unregister call, and whether a register reply carrying that same id came
        /// back OK; replies for any other id leave bRegister alone.
        /// </summary>
        private class WSGroupItem
        {
            public List<string> vGroups { get; set; } = new List<string>();

            public bool bRegister { get; set; }

            public int iReqId { get; set; }
        }
        /// <summary>
        /// One subscriber to a websocket push uri: ActPush gets the raw payload bytes, and when
        /// FuncPush is set it is asked on each push and the payload is delivered only if it returns
        /// true.
        /// </summary>
        public class WSPushItem
        {
            public int iUri { get; set; }
            public Action<List<byte>> ActPush { get; set; }

            /// <summary>
            /// 返回true表示消息可以推送
            /// 返回false表示消息丢失
            /// </summary>
            public Func<bool> FuncPush { get; set; }
        }

        #region METHOD
        /// <summary>
        /// Lazy&lt;T&gt; built this way is thread-safe by default, so the factory runs once and
        /// every caller of Instance shares the same object.
        /// </summary>
        private static readonly Lazy<MsgServer> LazyInstance
            = new Lazy<MsgServer>(() => new MsgServer());

        public static MsgServer Instance
        {
            get { return LazyInstance.Value; }
        }
        #endregion

        public MsgServer()
        {
            m_sAppVersion = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version.ToString();
            m_UserId.sZenteRixUA =
                m_sExeUa =
                string.Format("pc_exepush&{0}&offical", m_sAppVersion);
        }

        #region 初始化相关


        #region 初始化
        public string g_AppName { get; set; } = "SyvolioPC";
        /// <summary>
        /// Runs in two stages: path, log and environment setup happen on the calling thread, then
        /// the network and login setup goes to a task so the caller is not blocked. Any exception
        /// is swallowed, and a throw in the task skips every later step in it.
        /// </summary>
        public void DoStart()
        {
            try
            {
                // bIsNewApp is decided before anything else here touches the disk, and the folder
                // name is fixed rather than taken from g_AppName.
                String strRootPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                String strLocalLoginPath = strRootPath + @"\SyvolioPc\Setting\LocalLoginSetting.xml";
                Syvolio.MsgMgr.Info.DataCenter.Instance.bIsNewApp = !File.Exists(strLocalLoginPath);
                // 配置文件基础信息
                InitConfigPath();

                // 初始化日志
                InitLog();
                // Must run before InitNetEnv and HttpHelper.InitEnv, which both read m_bDevEnv.
                InitEnv();

                BelvaTra.NetService.NetService.InitNetEnv(
                    g_AppName,
                    false,
                    m_bDevEnv,
                    "testws.example:80",
                    "testws.example:80");

                Syvolio.MsgMgr.HttpRequest.HttpHelper.Instance.InitEnv(m_bDevEnv);

                // Order matters: UsingConfig fills m_sExeGuid and m_sDeviceId, which are read as
                // arguments to UsingNetService only after it returns; Wait keeps the launch
                // request and login setup from starting until net service start-up has finished.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        string sVersion = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version.ToString();
                        Syvolio.MsgMgr.Info.DataCenter.Instance.sVersion = sVersion;
                        Syvolio.MsgMgr.Report.ReportModule.Init(0, sVersion, "offical");

                        // 加载配置
                        UsingConfig();

                        // 启动网络服务
                        UsingNetService(m_sAppVersion, m_sDeviceId, m_sExeUa, m_sExeGuid).Wait();

                        // 向launch服务请求guid
                        UsingReport();

                        // 等待Login初始化
                        UsingLoginService();

                        // 日志短链
                        Syvolio.MsgMgr.Report.LogReporter.toReportFromFeedBackId();
                    }
                    catch { }
                });
            }
            catch { }
        }
        #endregion


        public event EventHandler EventAppExit;
        /// <summary>
        /// Handlers get null sender and args. Logging is stopped before the final report, and the
        /// exit step bypasses the two-minute throttle so this report is always attempted.
        /// </summary>
        public async Task End()
        {
            Instance.EventAppExit?.Invoke(null, null);
            UninitLog();
            await ReportLog("退出程自动上报", step_type.exit);
        }

        #region 日志
        /// <summary>
        /// Starts at 0, so the first non-exit report after start-up always passes the throttle,
        /// since the time since tick 0 is far above two minutes.
        /// </summary>
        private static long lLastUploadTick = 0;

        /// <summary>
        /// The start banner is written only after log4net is set up, and cache cleanup is started
        /// right away on its own thread.
        /// </summary>
        private void InitLog()
        {
            LoggingImpl.Impl.UseLog4NetLogging(g_AppName);
            Logging.Impl.Info(@"==========================App Start[" + m_sAppVersion + @"]==========================");
            CleanLogCache();
            LoggingUtils.InitializeLoggingSignal();
        }

        private void UninitLog()
        {
            LoggingImpl.Impl.StopLogging();
        }

        public enum step_type
        {
            nomal = 0,
            start_live = 1,
            end_live = 2,
            exit = 3,
        }
        /// <summary>
        /// 上报日志 每两分钟只允许上报一条
        /// </summary>
        /// <param name="sDetail"></param>
        /// <param name="step">step 1 开始直播 step 0 心跳 step 2 结束直播 step 3 退出自动上报</param>
        /// <returns></returns>
        public async Task ReportLog(string sDetail, step_type step)
        {
            // Exit reports always go; others need more than two minutes since the last accepted
            // one. Example: last upload at 10:00:00, a call at 10:01:30 (1.5 minutes) is dropped
            // and one at 10:02:01 is sent. The timestamp is taken before the await, so a failed
            // upload still resets the window.
            if (step == step_type.exit || TimeSpan.FromTicks(DateTime.Now.Ticks - lLastUploadTick).TotalMinutes > 2)
            {
                lLastUploadTick = DateTime.Now.Ticks;

                // 结束直播/退出自动上报，增加切流次数
                if (step == step_type.end_live || step == step_type.exit)
                {
                    // Only end_live and exit reports get the SDK stream-switch count appended to
                    // the detail text.
                    sDetail += String.Format("本次SDK切流最大次数 {0}", Syvolio.MsgMgr.Report.StartLiveQualityReport.lSwitchStreamCount);
                }
                await Syvolio.MsgMgr.Report.LogReporter.Report(sDetail);
            }
        }

        /// <summary>
        /// Keeps the five newest subdirectories, by creation time, in the app log folder and in the
        /// Temp subfolder, deleting the rest recursively; with eight folders the three oldest go.
        /// The thread is a background one so it never holds the process open, and a folder that
        /// cannot be deleted is skipped. The outer try only guards creating and starting the
        /// thread.
        /// </summary>
        public void CleanLogCache()
        {
            try
            {
                new Thread(() =>
                {
                    String strFolder = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                      g_AppName + @"\log");
                    if (Directory.Exists(strFolder))
                    {
                        var dirs = Directory.GetDirectories(strFolder).Select(x => new DirectoryInfo(x))
                             .OrderByDescending(x => x.CreationTimeUtc.Ticks);
                        int iCount = 0;
                        foreach (var item in dirs)
                        {
                            // iCount is incremented on every item, so the check skips exactly the
                            // first five in newest-first order.
                            if (++iCount > 5 && item.Exists)
                            {
                                try { Directory.Delete(item.FullName, true); } catch { }
                            }
                        }
                    }

                    String strFolder2 = Environment.GetEnvironmentVariable("Temp") + @"\nimopc";
                    if (Directory.Exists(strFolder2))
                    {
                        var dirs = Directory.GetDirectories(strFolder2).Select(x => new DirectoryInfo(x))
                             .OrderByDescending(x => x.CreationTimeUtc.Ticks);
                        int iCount = 0;
                        foreach (var item in dirs)
                        {
                            if (++iCount > 5 && item.Exists)
                            {
                                try { Directory.Delete(item.FullName, true); } catch { }
                            }
                        }
                    }
                })
                { IsBackground = true }.Start();
            }
            catch { }
        }
        #endregion


        #endregion

        #region 环境变量
        public string m_sExeUa { get; set; } = "";
        public string m_sAppVersion { get; set; } = "";
        public bool m_bDevEnv { get; set; }
        /// <summary>
        /// Read-only alias of m_bDevEnv; both are false until InitEnv runs.
        /// </summary>
        public bool isTestEnv
        {
            get { return m_bDevEnv; }
        }

        public ZENTERIX.UserId m_UserId { get; set; } = new ZENTERIX.UserId();
        /// <summary>
        /// Empty until UsingConfig loads MsgConfig.xml or a launch reply supplies a guid.
        /// </summary>
        public string m_sExeGuid = "";
        public string m_sDeviceId = "";


        /// <summary>
        /// Only the presence of SyvolioTestConfig.ini in the app base directory counts; the file's
        /// content is never read.
        /// </summary>
        private void InitEnv()
        {
            var testEnvFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SyvolioTestConfig.ini");
            m_bDevEnv = File.Exists(testEnvFile);
        }
        #endregion

        #region 配置账号信息
        /// <summary>
        /// These stay empty until InitConfigPath runs; Tools.getConfigValue and setConfigValue
        /// depend on g_sMyLiveInfoConfigPath being set.
        /// </summary>
        public static string g_sConfigPath = "";
        public static string g_sMyLiveInfoConfigPath = "";
        public static string g_sAfterInstallLanguage = ""; 
        /// <summary>
        /// 初始化配置文件路径
        /// </summary>
        private static void InitConfigPath()
        {
            try
            {
                string strFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string strSaveFloder = Path.Combine(strFolder, Instance.g_AppName);
                if (!Directory.Exists(strSaveFloder))
                {
                    Directory.CreateDirectory(strSaveFloder);
                }
                g_sConfigPath = String.Format("{0}\\{1}\\MsgConfig.xml",  // 旧的保存 guid 和 device 的方式
                    strFolder, Instance.g_AppName);
                g_sMyLiveInfoConfigPath = String.Format("{0}\\{1}\\MyLiveConfig.xml", // 新的保存账号，直播间信息的方式
                    strFolder, Instance.g_AppName);
                g_sAfterInstallLanguage = String.Format("{0}\\{1}\\language.xml",
                   strFolder, Instance.g_AppName);
            }
            catch { }
        }


        /// <summary>
        /// 从配置文件中读取guid
        /// 向launch服务请求guid
        /// </summary>
        internal void UsingConfig()
        {
            try
            {
                // 加载文件路径
                InitConfigPath();

                m_sAppVersion = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version.ToString();
                m_UserId.sZenteRixUA =
                    m_sExeUa =
                    string.Format("pc_exepush&{0}&offical", m_sAppVersion);

                LoadLocalConfig(ref m_sExeGuid, ref m_sDeviceId);
                if (m_sExeGuid != "")
                {
                    m_UserId.sGuid = m_sExeGuid;
                }

                // 加载智播间保存的账号信息及直播间信息
                Syvolio.MsgMgr.Info.MyLiveInfo.Instance.LoadLocalConfig();
            }
            catch { }
        }

        /// <summary>
        /// 上层在收到launch回包后
        /// </summary>
        internal void UsingReport()
        {
            try
            {
                DoLaunch();
            }
            catch { }
        }

        #region 方法
        private bool m_bSaveLocal;

        /// <summary>
        /// Sends the launch request carrying m_UserId and the device id, and returns at once; the
        /// reply is handled in OnCallRsp. A successful reply whose guid differs from m_sExeGuid, or
        /// any reply while m_bSaveLocal is true, updates both guid fields and rewrites
        /// MsgConfig.xml. Example: first run with guid "" and reply guid "abc" stores and saves
        /// "abc".
        /// </summary>
        private void DoLaunch()
        {
            try
            {
                ZENTERIX.LiveLaunchReq req = new ZENTERIX.LiveLaunchReq();
                req.tId = m_UserId;
                req.bSupportDomain = 1;//是否支持域名
                req.tLiveUB = new ZENTERIX.LiveUserbase();
                req.tLiveUB.eSource = 1;//渠道类型，1表示Rest服务
                req.tLiveUB.tUAEx = new ZENTERIX.LiveAppUAEx();
                req.tLiveUB.tUAEx.sDeviceId = m_sDeviceId;//设备ID
                UniPacket pack = WupHelper.MakeupPacket(req, "launch", "doLaunch");
                BelvaTra.NetService.Net.TafReq tafReq = new BelvaTra.NetService.Net.TafReq();
                tafReq.eReqMode = BelvaTra.NetService.Net.ReqMode.REQ_NOCHATCH_NOARN;//采用WUP最简协议（2.0塔协议）
                tafReq.reqPack = pack;
                tafReq.OnCallRsp = (BelvaTra.NetService.Net.TafRsp rsp) =>
                {
                    try
                    {
                        if (rsp.iSuccess == (int)QGeneralReply.GR_OK)
                        {
                            ZENTERIX.LiveLaunchRsp launchRsp = WupHelper.PacketToResp<ZENTERIX.LiveLaunchRsp>(rsp.retPack);
                            // A packet that does not decode leaves the current guid and the file
                            // as they are.
                            if (launchRsp == null)
                            {
                                return;
                            }
                            if (m_sExeGuid != launchRsp.sGuid || m_bSaveLocal)
                            {
                                m_sExeGuid = launchRsp.sGuid;
                                m_UserId.sGuid = launchRsp.sGuid;
                                SaveLocalConfig();
                            }
                        }
                        else
                        {
                            Logging.Impl.Error("Do Launch Response Error!");
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception("Do Launch Response Exception=>" + e.Message);
                    }
                };
                BelvaTra.NetService.NetService.Instance.Req(tafReq);
            }
            catch { }
        }

        /// <summary>
        /// Both outputs are reset to "" first, so a missing or unreadable file yields empty
        /// strings. Only direct children of the root element named Guid and Device are read, and if
        /// a name repeats the last one wins.
        /// </summary>
        private void LoadLocalConfig(ref string sGuid, ref string sDevice)
        {
            try
            {
                sGuid = "";
                sDevice = "";
                if (!System.IO.File.Exists(g_sConfigPath))
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(g_sConfigPath);
                foreach (System.Xml.XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (node.Name == "Guid")
                    {
                        sGuid = node.InnerText;
                    }
                    else if (node.Name == "Device")
                    {
                        sDevice = node.InnerText;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Rewrites the whole file as a Root element with Guid and Device children, the same layout
        /// LoadLocalConfig reads. A failed save is ignored, leaving the in-memory guid newer than
        /// the file.
        /// </summary>
        private void SaveLocalConfig()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                var xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmldecl);
                var xmlElem = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(xmlElem);

                var xmlChilder = xmlDoc.CreateElement("Guid");
                xmlChilder.InnerText = m_sExeGuid;
                xmlElem.AppendChild(xmlChilder);


                xmlChilder = xmlDoc.CreateElement("Device");
                xmlChilder.InnerText = m_sDeviceId;
                xmlElem.AppendChild(xmlChilder);

                xmlDoc.Save(g_sConfigPath);
            }
            catch
            {
            }
        }
        #endregion

        #endregion

        #region 登录服务
        /// <summary>
        /// 是否登录
        /// </summary>
        object m_bVerifyLock = new object();
        private bool m_bIsLogined { get; set; }
        public long m_lUid { get; set; }
        /// <summary>
        /// Each call adds another pair of login handlers, so it is meant to run once;
        /// LoginInitAsync is started but not awaited.
        /// </summary>
        private void UsingLoginService()
        {
            try
            {
                Login.LoginImpl.Instance.EventLoginSuccess += (object obj, KeyValuePair<string, long> args) =>
                {
                    try
                    {
                        // Only the uid in args.Value is kept, and it is written outside the lock
                        // that guards the login flag.
                        m_lUid = args.Value;
                        lock (m_bVerifyLock)
                        {
                            m_bIsLogined = true;
                        }
                    }
                    catch { }
                };

                Login.LoginImpl.Instance.EventLogout += (object s, long uid) =>
                {
                    try
                    {
                        lock (m_bVerifyLock)
                        {
                            m_bIsLogined = false;
                            // Uses the uid passed with the logout event and the current
                            // m_sExeGuid, not m_lUid.
                            UnverifyToken(uid, m_sExeGuid);
                        }
                    }
                    catch { }
                };
                Login.LoginImpl.Instance.LoginInitAsync();
            }
            catch { }
        }
        #endregion

        #region 网络服务
        bool m_bWSConnected;
        private List<string> m_oldRegGroup;
        /// <summary>
        /// Both handlers are attached before InitAsync and Start, so connection changes and pushes
        /// raised once the service starts reach them.
        /// </summary>
        private async Task UsingNetService(string sVer, string sDevice, string sExeUa, string sExeGuid)
        {
            try
            {
                BelvaTra.NetService.NetService.Instance.ActWsConnected += (bool b) =>
                {
                    try
                    {
                        if (b)
                        {
                            lock (m_bVerifyLock)
                            {
                                m_bWSConnected = true;
                            }
                        }
                        else
                        {
                            lock (m_bVerifyLock)
                            {
                                m_bWSConnected = false;
                            }
                        }
                    }
                    catch { }
                };
                // Callbacks run while vWSPushMap is locked, so a RegisterPush call waits for them
                // to finish. Every item for the uri gets the same datas list, and an exception
                // from one callback skips the rest for that push because the catch sits outside
                // the loop.
                BelvaTra.NetService.NetService.Instance.wsPushAction +=
                    (long uri, List<byte> datas) =>
                    {
                        try
                        {
                            List<WSPushItem> vPushs = null;
                            lock (vWSPushMap)
                            {
                                if (vWSPushMap.ContainsKey(uri))
                                {
                                    vPushs = vWSPushMap[uri];
                                }
                                if (vPushs != null)
                                {
                                    foreach (var item in vPushs)
                                    {
                                        if (item.FuncPush == null || item.FuncPush.Invoke())
                                        {
                                            if (item.ActPush != null)
                                            {
                                                item.ActPush(datas);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    };

                await BelvaTra.NetService.NetService.InitAsync(sVer, sDevice, sExeUa, sExeGuid);
                BelvaTra.NetService.NetService.Instance.Start();
            }
            catch { }
        }
        /// <summary>
        /// Keyed by the push uri as long; RegisterPush widens its int uri to match.
        /// </summary>
        private Dictionary<long, List<WSPushItem>> vWSPushMap = new Dictionary<long, List<WSPushItem>>();

        /// <summary>
        /// openID+token校验
        /// </summary>
        public void VerifyToken(long uid)
        {
            try
            {
                var otp = Login.LoginImpl.Instance.GetOTP();
                var userId = new ZENTERIX.UserId();
                userId.sZenteRixUA = "";
                userId.lUid = uid;
                userId.iTokenType = otp.Key;
                userId.sToken = otp.Value;
                userId.sGuid = m_sExeGuid;

                ZENTERIX.WSVerifyZenterixTokenReq req = new ZENTERIX.WSVerifyZenterixTokenReq();
                req.tId = userId; // 二者已保证非空
                req.bAutoRegisterUid = 1;
                // The app source is built as "syvolio&<country>&<ui lcid>", for example
                // "syvolio&BR&1046".
                req.sAppSrc = string.Format("syvolio&{0}&{1}", Syvolio.MsgMgr.Info.MyLiveInfo.Instance.sCountry, Syvolio.MsgMgr.Info.DataCenter.Instance.sUILcid);
                BelvaTra.NetService.Net.JceReq jceReq = new BelvaTra.NetService.Net.JceReq();
                jceReq.reqStruct = req;
                jceReq.OnCallRsp = (BelvaTra.NetService.Net.JceRsp cmd) =>
                {
                    try
                    {
                        if (cmd.iSuccess == (int)QGeneralReply.GR_OK)
                        {
                            JceInputStream istream = new JceInputStream(cmd.retCmd.vData.ToArray());
                            ZENTERIX.WSVerifyZenterixTokenRsp rsp = new ZENTERIX.WSVerifyZenterixTokenRsp();
                            rsp.ReadFrom(istream);
                        }

                        BelvaTra.NetService.Utils.FileLogFunc.Log(String.Format("VerifyToken --- iSuccess={0} reqid={1}",
                            cmd.iSuccess, cmd.retCmd.lRequestId));
                    }
                    catch (Exception)
                    {
                    }
                };
                // JceReq returns the request id at once; it is used here only for logging.
                int reqId = BelvaTra.NetService.NetService.Instance.JceReq(
                    (int)ZENTERIX.ENUM_CMD_ID.ECI_WS_VERIFY_ZENTERIX_TOKEN,
                    jceReq);
                BelvaTra.NetService.Utils.FileLogFunc.Log(String.Format("uid={0} reqid={1}", uid, reqId));
            }
            catch { }
        }

        /// <summary>
        /// Same shape as VerifyToken but takes the guid as a parameter and sends the unverify
        /// command; the decoded reply is not kept.
        /// </summary>
        private void UnverifyToken(Int64 uid, String guid)
        {
            try
            {
                var otp = Login.LoginImpl.Instance.GetOTP();
                var userId = new ZENTERIX.UserId();
                userId.sZenteRixUA = "";
                userId.lUid = uid;
                userId.iTokenType = otp.Key;
                userId.sToken = otp.Value;
                userId.sGuid = guid;

                ZENTERIX.WSUNVerifyReq req = new ZENTERIX.WSUNVerifyReq();
                req.tId = userId; // 二者已保证非空

                BelvaTra.NetService.Net.JceReq jceReq = new BelvaTra.NetService.Net.JceReq();
                jceReq.reqStruct = req;
                jceReq.OnCallRsp = (BelvaTra.NetService.Net.JceRsp cmd) =>
                {
                    try
                    {
                        if (cmd.iSuccess == (int)QGeneralReply.GR_OK)
                        {
                            JceInputStream istream = new JceInputStream(cmd.retCmd.vData.ToArray());
                            ZENTERIX.WSUNVerifyRsp rsp = new ZENTERIX.WSUNVerifyRsp();
                            rsp.ReadFrom(istream);
                        }
                    }
                    catch (Exception)
                    {
                    }
                };
                int reqId = BelvaTra.NetService.NetService.Instance.JceReq(
                    (int)ZENTERIX.ENUM_CMD_ID.ECI_WS_UNVERIFY_TOKEN,
                    jceReq);
                BelvaTra.NetService.Utils.FileLogFunc.Log(String.Format("uid={0} reqid={1}", uid, reqId));
            }
            catch { }
        }


        //  暂时不支持请求分组失败后重试
        WSGroupItem m_wsGroups = new WSGroupItem();
        /// <summary>
        /// Sends the groups with an empty token and then records the returned request id and the
        /// caller's list itself, not a copy, in m_wsGroups. bRegister turns true only if the
        /// reply's id equals iReqId when the reply is handled, so a later register or unregister
        /// call makes this reply's result ignored.
        /// </summary>
        public void RegisterGroup(List<string> vGroups)
        {
            try
            {
                ZENTERIX.WSRegisterGroupReq req = new ZENTERIX.WSRegisterGroupReq();
                req.vGroupId = vGroups;
                req.sToken = "";

                BelvaTra.NetService.Net.JceReq jceReq = new BelvaTra.NetService.Net.JceReq();
                jceReq.reqStruct = req;
                jceReq.OnCallRsp = (BelvaTra.NetService.Net.JceRsp cmd) =>
                {
                    try
                    {
                        if (cmd.iSuccess == (int)QGeneralReply.GR_OK)
                        {
                            JceInputStream istream = new JceInputStream(cmd.retCmd.vData.ToArray());
                            ZENTERIX.WSRegisterGroupRsp rsp = new ZENTERIX.WSRegisterGroupRsp();
                            rsp.ReadFrom(istream);

                            lock (m_wsGroups)
                            {
                                if (cmd.retCmd.lRequestId == m_wsGroups.iReqId)
                                {
                                    m_wsGroups.bRegister = true;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                };
                int reqId = BelvaTra.NetService.NetService.Instance.JceReq(
                    (int)ZENTERIX.ENUM_CMD_ID.ECI_WS_REGISTER_GROUP,
                    jceReq);
                // Log text only: ["a", "b"] becomes " a b".
                String str = "";
                foreach (var item in vGroups)
                {
                    str += " " + item;
                }
                BelvaTra.NetService.Utils.FileLogFunc.Log(String.Format("group={0} reqid={1}", str, reqId));

                lock (m_wsGroups)
                {
                    m_wsGroups.iReqId = reqId;
                    m_wsGroups.vGroups = vGroups;
                }
            }
            catch { }
        }

        /// <summary>
        /// Updates iReqId but not vGroups, so vGroups still holds the last registered list;
        /// bRegister goes false only when the reply matches the newest request id.
        /// </summary>
        public void UnregisterGroup(List<string> vGroups)
        {
            try
            {
                ZENTERIX.WSUnRegisterGroupReq req = new ZENTERIX.WSUnRegisterGroupReq();
                req.vGroupId = vGroups;

                BelvaTra.NetService.Net.JceReq jceReq = new BelvaTra.NetService.Net.JceReq();
                jceReq.reqStruct = req;
                jceReq.OnCallRsp = (BelvaTra.NetService.Net.JceRsp cmd) =>
                {
                    try
                    {
                        if (cmd.iSuccess == (int)QGeneralReply.GR_OK)
                        {
                            JceInputStream istream = new JceInputStream(cmd.retCmd.vData.ToArray());
                            var rsp = new ZENTERIX.WSUnRegisterGroupRsp();
                            rsp.ReadFrom(istream);


                            lock (m_wsGroups)
                            {
                                if (cmd.retCmd.lRequestId == m_wsGroups.iReqId)
                                {
                                    m_wsGroups.bRegister = false;
                                }
                            }
                        }

                        BelvaTra.NetService.Utils.FileLogFunc.Log(String.Format("UnregisterGroup --- iSuccess={0} reqid={1}",
                            cmd.iSuccess, cmd.retCmd.lRequestId));
                    }
                    catch (Exception)
                    {
                    }
                };
                int reqId = BelvaTra.NetService.NetService.Instance.JceReq(
                    (int)ZENTERIX.ENUM_CMD_ID.ECI_WS_UN_REGISTER_GROUP,
                    jceReq);
                String str = "";
                foreach (var item in vGroups)
                {
                    str += " " + item;
                }
                BelvaTra.NetService.Utils.FileLogFunc.Log(String.Format("group={0} reqid={1}", str, reqId));

                lock (m_wsGroups)
                {
                    m_wsGroups.iReqId = reqId;
                }
            }
            catch { }
        }

        /// <summary>
        /// Registration is queued on SchedulerHelper.Current and this method returns before it
        /// happens. A callback equal by delegate equality to one already listed for the uri is not
        /// added again, and the new funcCheck is then ignored; a new uri gets a one-item list.
        /// </summary>
        public void RegisterPush(Int32 uri, Action<List<byte>> ActCallback, Func<bool> funcCheck = null)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    lock (vWSPushMap)
                    {
                        if (vWSPushMap.ContainsKey((long)uri))
                        {
                            bool bFind = false;
                            foreach (var item in vWSPushMap[(long)uri])
                            {
                                if (item.ActPush == ActCallback)
                                {
                                    bFind = true;
                                    break;
                                }
                            }
                            if (!bFind)
                            {
                                WSPushItem item = new WSPushItem();
                                item.iUri = uri;
                                item.ActPush = ActCallback;
                                item.FuncPush = funcCheck;
                                vWSPushMap[(long)uri].Add(item);
                            }
                        }
                        else
                        {
                            WSPushItem item = new WSPushItem();
                            item.iUri = uri;
                            item.ActPush = ActCallback;
                            item.FuncPush = funcCheck;
                            List<WSPushItem> vPushs = new List<WSPushItem>() { item };
                            vWSPushMap.Add((long)uri, vPushs);
                        }
                    }
                }
                catch { }
            }, CancellationToken.None, TaskCreationOptions.None, BelvaTra.Dispatcher.SchedulerHelper.Current);
        }

        /// <summary>
        /// Passes the request straight to the net service; any exception from sending is swallowed.
        /// </summary>
        public void Req(BelvaTra.NetService.Net.TafReq tafReq)
        {
            try
            {
                BelvaTra.NetService.NetService.Instance.Req(tafReq);
            }
            catch { }
        }



        #endregion
    }

    public class Tools
    {
        /// <summary>
        /// 借助界面资源语言包
        /// </summary>
        /// <param name="sKey"></param>
        /// <param name="sDefault"></param>
        /// <returns></returns>
        public static string getLanguange(string sKey, string sDefault)
        {
            // sDefault is returned when anything fails, including WPF not loading, since
            // findLanguange is called inside the try.
            string sRet = sDefault;
            try
            {
                sRet = findLanguange(sKey, sDefault);
            }
            catch { }
            return sRet;
        }

        // WPF is reached only from here, so where WPF cannot load getLanguange still gives sDefault.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string findLanguange(string sKey, string sDefault)
        {
            string sRet = sDefault;
            // Dispatcher.Invoke runs the lookup on the UI thread and waits for it. A missing key
            // or a non-string resource throws inside the lambda before sRet changes, and an empty
            // string is replaced, so both give sDefault; a null Application.Current throws out to
            // getLanguange.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    sRet = (string)Application.Current.MainWindow.FindResource(sKey);
                    if (sRet.Length == 0)
                    {
                        sRet = sDefault;
                    }
                }
                catch { }
            });
            return sRet;
        }

        #region  配置文件记录部分 独立存储每个图标下的公告信息
        /// <summary>
        /// Returns the text of the first direct child of the root element with that name. A missing
        /// file, a missing key, a load error and a stored empty value all return "", so callers
        /// cannot tell them apart.
        /// </summary>
        public static string getConfigValue(string sConfig)
        {
            try
            {
                if (File.Exists(MsgServer.g_sMyLiveInfoConfigPath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(MsgServer.g_sMyLiveInfoConfigPath);
                    foreach (System.Xml.XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                    {
                        if (node.Name == sConfig)
                        {
                            return node.InnerText;
                        }
                    }
                }
            }
            catch { }
            return "";
        }
        /// <summary>
        /// Loads the file or starts a new one with a Root element, updates the first child named
        /// sConfig or appends one, then saves the whole document. A file with no Root element
        /// returns false unchanged, and a key that is not a valid XML name makes CreateElement
        /// throw, also giving false. Example: ("Notice", "1") on a missing file writes
        /// &lt;Root&gt;&lt;Notice&gt;1&lt;/Notice&gt;&lt;/Root&gt;.
        /// </summary>
        public static bool setConfigValue(string sConfig, string sValue)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                System.Xml.XmlElement xmlElem = null;
                if (File.Exists(MsgServer.g_sMyLiveInfoConfigPath))
                {
                    xmlDoc.Load(MsgServer.g_sMyLiveInfoConfigPath);
                    var xmlNodes = xmlDoc.GetElementsByTagName("Root");
                    if (xmlNodes != null && xmlNodes.Count > 0)
                    {
                        xmlElem = (System.Xml.XmlElement)xmlNodes.Item(0);
                    }
                }
                else
                {
                    var xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmlDoc.AppendChild(xmldecl);
                    xmlElem = xmlDoc.CreateElement("Root");
                    xmlDoc.AppendChild(xmlElem);
                }
                if (xmlElem != null)
                {
                    bool bFind = false;
                    foreach (System.Xml.XmlNode node in xmlElem.ChildNodes)
                    {
                        if (node.Name == sConfig)
                        {
                            node.InnerText = sValue;
                            bFind = true;
                            break;
                        }
                    }
                    if (!bFind)
                    {
                        var xmlChilder = xmlDoc.CreateElement(sConfig);
                        xmlChilder.InnerText = sValue;
                        xmlElem.AppendChild(xmlChilder);
                    }
                    xmlDoc.Save(MsgServer.g_sMyLiveInfoConfigPath);
                    return true;
                }

            }
            catch { }
            return false;
        }
        #endregion


        #region 以管理员权限启动
        /// <summary>
        /// 判断是否以管理员权限运行
        /// </summary>
        public static bool isRunningAtAdmin()
        {
            // Under UAC a non-elevated process of an administrator account is not in the
            // Administrator role, so this checks the current token's elevation.
            System.Security.Principal.WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal wp = new System.Security.Principal.WindowsPrincipal(wi);
            return wp.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// 以管理员权限启动软件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool runAppAtAdmin(String path, String arg = "/restart")
        {
            // Starts a new copy of the current executable, not path, through the shell with the
            // runas verb, which needs UseShellExecute. It returns false if starting throws, as
            // when the elevation prompt is declined, or if the new process has already exited when
            // checked; the current process keeps running.
            System.Diagnostics.ProcessStartInfo proStartInfo = new System.Diagnostics.ProcessStartInfo();
            proStartInfo.UseShellExecute = true;
            proStartInfo.WorkingDirectory = Environment.CurrentDirectory;
            proStartInfo.FileName = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            proStartInfo.Arguments = arg;
            proStartInfo.Verb = "runas";
            try
            {
                System.Diagnostics.Process pro = System.Diagnostics.Process.Start(proStartInfo);
                if (pro.HasExited)
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
