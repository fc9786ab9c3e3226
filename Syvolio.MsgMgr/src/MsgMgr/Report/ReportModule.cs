/*
 * Static reporting hub that sends login, online and live-broadcast status through two reporters,
 * Quota and Hillsee. Init does its setup once: it initializes Quota, starts Hillsee's setup and
 * app-open events on a dispatcher scheduler, subscribes to LoginImpl events through _initAction,
 * sends an online record, and starts a 15-second timer. Each tick calls userKeepActive, which
 * samples machine and process load through TerminalInfo, and then userKeepLiving, which reports
 * only while MyLiveInfo says a broadcast is live. ReportNomal and ReportError merge caller
 * dimensions with fixed keys and pass the result to Quota as a real-time report.
 */
using Syvolio.MsgMgr.Info;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Newtonsoft.Json;
using Syvolio.MsgMgr.Login;

namespace Syvolio.MsgMgr.Report
{
    public class ReportModule
    {
        public static ReportHillsee Hillsee = new ReportHillsee();
        public static QuotaReport Quota = new QuotaReport();

        private static bool _bInit = false;
        /// <summary>
        /// Holds the entry-assembly version until Init replaces it with a non-empty sVersion.
        /// </summary>
        private static string _sVersion = Assembly.GetEntryAssembly()?.GetName().Version.ToString();
        private static string _sSourceFrom = "offical";

        private static System.Timers.Timer _tm = null;
        /// <summary>
        /// Reset by the first Init; userKeepActive measures uptime (kMin) from this value.
        /// </summary>
        private static DateTime _open_dt = DateTime.Now;
        /// <summary>
        /// Start of the current broadcast, set by startKeepLiving; until that is called it holds
        /// the class-load time.
        /// </summary>
        private static DateTime _livingTm = DateTime.Now;
        /// <summary>
        /// Created when the static fields initialize, so its delayed first sample starts with the
        /// first use of ReportModule.
        /// </summary>
        private static TerminalInfo _terminalInfo = new TerminalInfo();

        /// <summary>
        /// Each call adds another set of handlers to LoginImpl.Instance, so every login event would
        /// then be reported once per call; Init calls this only inside its one-time branch.
        /// </summary>
        public static void _initAction()
        {
            LoginImpl.Instance.EventLoginSuccess += (object sender, KeyValuePair<string, long> args) =>
            {
                try
                {
                    string sVersion = Assembly.GetEntryAssembly()?.GetName().Version.ToString();
                    // Quota is initialized again with the logged-in user id from args.Value and
                    // the version last set by Init.
                    Quota.QuotaInit(args.Value, _sSourceFrom, "pc_exepush", _sVersion);
                    Hillsee.HiiseeStartUp(args.Value);
                    ReportNomal("user.state", "login", "1", "登陆成功");
                    if (DataCenter.Instance.bIsNewApp)
                    {
                        Hillsee.HiiseeEvent("sys/new/user/login", "新用户登陆");
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }
            };
            LoginImpl.Instance.EventFailed += (object sender, string arg) =>
           {
               // These two credential errors are not reported as login failures; any other failure
               // message is reported.
               if (arg == "Account or password error" || arg == "The user account is not yet registered")
               {
                   return;
               }

                   try
               {
                   ReportNomal("user.state", "login", "0", "登陆失败");
               }
               catch (Exception e)
               {
                   Trace.WriteLine(e);
               }
           };

            // On logout only Hillsee is notified; Quota keeps the setup it received at login.
            LoginImpl.Instance.EventLogout += (object obj, long lUid) =>
            {
                ReportModule.Hillsee.HiiseeEndUp();
            };
        }

        /// <summary>
        /// Version and source are updated on every call, but the block below runs only on the
        /// first; an empty sVersion falls back to the entry-assembly version. Exceptions go to
        /// Trace, and because _bInit is set before the remaining steps, a failure after that point
        /// is not retried.
        /// </summary>
        public static void Init(long lUid,  string sVersion,string sSourceFrom)
        {
            try
            {
                _sVersion = (sVersion.Length == 0) ? Assembly.GetEntryAssembly()?.GetName().Version.ToString() : sVersion;
                _sSourceFrom = sSourceFrom;
                if (!_bInit)
                {
                    _open_dt = DateTime.Now;
                    _bInit = true;
                    Quota.QuotaInit(lUid, _sSourceFrom, "pc_exepush", _sVersion);
                    // StartNew with an async lambda finishes its outer task at the lambda's first
                    // await, and t is not awaited, so Init continues without waiting for
                    // HiiseeInit or the events that follow it.
                    var t = Task.Factory.StartNew(async () =>
                    {
                        await Hillsee.HiiseeInit("pc_exepush", _sVersion, sSourceFrom, "outlive");

                        //AutoLogin
                        if (MsgMgr.Login.LoginVM.Instance.loginConfig.AutoLoginUid != 0)
                        {
                            // When a saved auto-login uid is nonzero, HiiseeStartUp is called with
                            // it right away, without waiting for EventLoginSuccess.
                            Hillsee.HiiseeStartUp((Int64)MsgMgr.Login.LoginVM.Instance.loginConfig.AutoLoginUid);
                        }

                        Hillsee.HiiseeEvent("sys/open/app", "用户打开APP");
                        //win64
                        if (Environment.Is64BitOperatingSystem)
                        {
                            Hillsee.HiiseeEvent("sys/version/x64", "64位系统");
                        }
                        else
                        {
                            Hillsee.HiiseeEvent("sys/version/x86", "32位系统");
                        }
                        Hillsee.HiiseeEventWithPropParam("sys/win/version", "操作系统版本", new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("version", BelvaTra.Kit.LocalMachine.GetOSVerString())
                        });

                        if (DataCenter.Instance.bIsNewApp)
                        {
                            Hillsee.HiiseeEvent("sys/new/user", "新用户");
                        }
                    }, CancellationToken.None, TaskCreationOptions.None, BelvaTra.Dispatcher.SchedulerHelper.Current);
                    // Subscribing inside the _bInit branch attaches the login handlers only once.
                    _initAction();
                    ReportNomal("user.state", "online", "0", "在线状态");
                    // System.Timers.Timer raises Elapsed on thread-pool threads, so the tick
                    // handlers run off the UI thread every 15000 ms.
                    if (_tm == null)
                    {
                        _tm = new System.Timers.Timer();
                        _tm.Interval = 15000;
                        _tm.Elapsed += Timer_Elapsed;
                        _tm.Start();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }
        /// <summary>
        /// Stops the reporters and the timer but leaves _bInit true, so a later Init does not run
        /// its setup again or restart the timer.
        /// </summary>
        public static void UnInit()
        {
            Quota?.UnInit();
            Hillsee?.UnInit();
            _tm?.Stop();
        }

        /// <summary>
        /// Sends a keep-alive event with the open time and the minutes since then (90 seconds gives
        /// kMin 1.5), then an online record with load figures. update() runs first so the getters
        /// return this tick's sample; if sampling throws, the figures not yet read stay empty
        /// strings and the record is still sent.
        /// </summary>
        public static void userKeepActive()
        {
            ReportModule.Hillsee.HiiseeEventWithPropParam("sys/user/keeplive", "用户保持客户端开启状态", new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("begin", _open_dt.ToString("yyyy-MM-dd HH:mm:ss")),
                new Tuple<string, string>("kMin", (DateTime.Now - _open_dt).TotalMinutes.ToString())
            });

            string allprocssMenUsing = "";
            string allprocssCpuUsing = "";
            string curMenUsing = "";
            string curCpuUsing = "";
            string obsMenUsing = "";
            string obsCpuUsing = "";

            try
            {
                _terminalInfo.update();
                allprocssMenUsing = _terminalInfo.getNextAllProcessMemValue().ToString("0.00");
                allprocssCpuUsing = _terminalInfo.getNextAllProcessCpuValue().ToString("0.00");
                curMenUsing = _terminalInfo.getNextCurProcessMenValue().ToString("0.00");
                curCpuUsing = _terminalInfo.getNextCurProcessCpuValue().ToString("0.00");
                obsMenUsing = _terminalInfo.getNextObsProcessMenValue().ToString("0.00");
                obsCpuUsing = _terminalInfo.getNextObsProcessCpuValue().ToString("0.00");
            }
            catch
            {
            }
            try
            {

                // physical_memory is total RAM in MB, queried fresh on each call; the other
                // figures come from the sample above and use two decimals.
                ReportModule.ReportNomal("user.state", "online", "0", "在线状态", new Dictionary<string, string>
                {
                    { "new_user", DataCenter.Instance.bIsNewApp.ToString() },
                    { "process_count", Environment.ProcessorCount.ToString() },
                    { "physical_memory", _terminalInfo.GetPhysicalMemory().ToString("0.00") },
                    { "memory_using_percent", allprocssMenUsing },
                    { "cpu_using_percent", allprocssCpuUsing },
                    { "cur_memory_using", curMenUsing },
                    { "cur_cpu_using_percent", curCpuUsing },
                    { "obs_memory_using", obsMenUsing },
                    { "obs_cpu_using_percent", obsCpuUsing }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends nothing unless MyLiveInfo.Instance.bIsLiving is true; kMin counts the minutes
        /// since _livingTm.
        /// </summary>
        public static void userKeepLiving()
        {
            if (MyLiveInfo.Instance.bIsLiving)
            {
                ReportModule.Hillsee.HiiseeEventWithPropParam("usr/keepliving", "用户保持客户端播状态", new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("begin", _livingTm.ToString("yyyy-MM-dd HH:mm:ss")),
                    new Tuple<string, string>("kMin", (DateTime.Now - _livingTm).TotalMinutes.ToString())
                });
                ReportModule.ReportNomal("user.state", "living", "0", "开播状态", new Dictionary<string, string>
                {
                    { "living_game", MyLiveInfo.Instance.sLivingGameType },
                    { "living_lan", MyLiveInfo.Instance.sLivingGameLanguage },
                    { "phonesource", MyLiveInfo.Instance.iPhoneSourceConnect.ToString() },
                    { "new_user", DataCenter.Instance.bIsNewApp.ToString() },
                    { "source", DataCenter.Instance.sObsSource },

                });
            }
        }

        /// <summary>
        /// Resets the broadcast start time and reports at once instead of waiting up to 15 seconds
        /// for the next tick; nothing is sent if bIsLiving is not yet true.
        /// </summary>
        public static void startKeepLiving()
        {
            _livingTm = DateTime.Now;
            ReportModule.userKeepLiving();
        }

        private static void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            userKeepActive();
            userKeepLiving();
        }

        #region ReportNomal新接口
        /// <summary>
        /// @sType：上报类型
        /// @sModule：模块名（建议传进过来一个类名）
        /// @sCode：错误码
        /// @sMsg：具体消息
        /// @vDim：其他自定义上报Key和Value，默认null
        /// </summary>
        public static void ReportNomal(string sType, string sModule, string sCode, string sMsg, Dictionary<string, string> vDim = null)
        {
            // Caller dimensions are copied first, so the fixed keys written below replace any
            // caller entries named domain, type, module, code or msg.
            var vTotalDim = new Dictionary<string, string>();
            if (vDim != null)
            {
                foreach (var item in vDim)
                {
                    try
                    {
                        vTotalDim[item.Key] = item.Value;
                    }
                    catch
                    {
                    }
                }
            }

            try
            {
                // A null sType makes ToString throw here; the catch then leaves type, module, code
                // and msg out, and the record is still sent with only domain set among the fixed
                // keys.
                vTotalDim["domain"] = "Nomal";
                vTotalDim["type"] = sType.ToString();
                vTotalDim["module"] = sModule;
                vTotalDim["code"] = sCode;
                vTotalDim["msg"] = sMsg;
            }
            catch
            {
            }
            RealTimeQuotaReportMultipleDimAndFiled info = new RealTimeQuotaReportMultipleDimAndFiled();
            info.sReportModule = "nimotv-pc";
            info.sReportType = "Nomal";//域
            info.DimsKeyValue = vTotalDim;

            Quota.RealTimeMultipleReport(info, false);
        }

        public enum ReportErrorType
        {
            FUNCTION_ERROR = 0,             //功能错误
            SDK_ERROR = 1,                  //sdk错误
            OBS_ERROR = 2,                  //OBS错误
            SERVER_ERROR = 3,               //服务器错误
            RTNetAgent = 4,                 //网络请求错误
        };
        /// <summary>
        /// @sType：错误类型（使用ReportErrorType枚举）
        /// @sModule：模块名（建议传进过来一个类名）
        /// @sCode：错误码
        /// @sMsg：具体消息
        /// @vDim：其他自定义上报Key和Value，默认null
        /// </summary>
        public static void ReportError(ReportErrorType sType, string sModule, string sCode, string sMsg, Dictionary<string, string> vDim = null)
        {
            // Same record layout as ReportNomal, except that the domain and the report type are
            // Error.
            var vTotalDim = new Dictionary<string, string>();
            if (vDim != null)
            {
                foreach (var item in vDim)
                {
                    try
                    {
                        vTotalDim[item.Key] = item.Value;
                    }
                    catch
                    {
                    }
                }
            }

            try
            {
                vTotalDim["domain"] = "Error";
                // The enum name is sent, so ReportErrorType.OBS_ERROR gives type "OBS_ERROR", not
                // "2".
                vTotalDim["type"] = sType.ToString();
                vTotalDim["module"] = sModule;
                vTotalDim["code"] = sCode;
                vTotalDim["msg"] = sMsg;
            }
            catch
            {
            }
            RealTimeQuotaReportMultipleDimAndFiled info = new RealTimeQuotaReportMultipleDimAndFiled();
            info.sReportModule = "nimotv-pc";
            info.sReportType = "Error";//域
            info.DimsKeyValue = vTotalDim;

            Quota.RealTimeMultipleReport(info, false);
        }
        #endregion
    }

}
