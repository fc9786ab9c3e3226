/*
 * Wraps the ReportProxy event reporter. HiiseeInit brings the module up, registers GetMachineInfo
 * as the callback for machine details and starts data reporting. It then sets the guid from the
 * user id and records the locale and version as heartbeat keys. The other instance methods each
 * forward one call to ReportProxy. Every method catches exceptions, and all but UnInit trace them,
 * so a failing reporter never breaks the caller.
 */
using System.Diagnostics;
using System.Collections.Generic;
using BelvaTra.Report;
using BelvaTra.Kit;
using Syvolio.MsgMgr.Info;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Syvolio.MsgMgr.Report
{
    public class ReportHillsee
    {
        /// <summary>
        /// Selects the machine-id source in GetMachineInfo; only the value "1" picks
        /// GetBuyMachineString.
        /// </summary>
        static string sTypeValue = "";

        #region 初始化
        public async Task HiiseeInit(string pro, string ver, string cha, string dty)
        {
            try
            {
                // This is awaited before the callback and data-report setup, which run only once
                // module initialisation completes. An exception here skips every later setup step.
                await ReportProxy.InitReportModule();
                ReportProxy.SetMachineInfoFunc(GetMachineInfo);
                ReportProxy.InitDataReport(pro, ver, cha, dty, "http://ylog.example/d.gif");
                // The guid is the user id as text, so it is "0" while that id is 0.
                HiiseeSetGuid(MyLiveInfo.Instance.nimouid.ToString());
                // Records the current culture's LCID, for example 1033 for en-US, as a heartbeat
                // key.
                HiiseeHeartKey("system_lcid", System.Globalization.CultureInfo.CurrentCulture.LCID.ToString(), true);
                HiiseeHeartKey("version", ver, true);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        #endregion

        public void UnInit()
        {
            try
            {
                // Failures here are swallowed without tracing.
                ReportProxy.UnInit();
            }
            catch
            {
                //ignore
            }
        }
        #region 设置guid
        public void HiiseeSetGuid(string sGuid)
        {
            try
            {
                ReportProxy.HiiseeSetGuid(sGuid);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion
        
        #region 结束
        public void HiiseeEndUp()
        {
            try
            {
                ReportProxy.HiiseeEndUp();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion
        #region sEvent 事件名，sDesc描述
        public void HiiseeEvent(string sEvent, string sDesc = "")
        {
            try
            {
                ReportProxy.HiiseeEvent(sEvent, sDesc);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region 事件上报
        public void HiiseeEventWithPropParam(string sEvent, string sDesc, List<System.Tuple<string, string>> vEventParams)
        {
            try
            {
                ReportProxy.HiiseeEventWithPropParam(sEvent, sDesc, vEventParams);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region 心跳关键字
        public void HiiseeHeartKey(string sKey, string sValue, bool bInsert)
        {
            try
            {
                ReportProxy.HiiseeHeartKey(sKey, sValue, bInsert);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region 设置UID并开始启动事件
        public void HiiseeStartUp(long lUid)
        {
            try
            {
                ReportProxy.HiiseeStartUp(lUid);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region 获得机器信息
        /// <summary>
        /// Answers the reporter's lookups by key. Unknown keys, and any failure caught by the outer
        /// handler, return an empty string.
        /// </summary>
        public static string GetMachineInfo(string key)
        {
            string ret = "";
            try
            {
                switch (key)
                {
                    case "os_version":
                        ret = LocalMachine.GetOSVerString();
                        break;

                    case "device_name":
                        ret = LocalMachine.GetDeviceNameString();
                        break;

                    case "machine_id":
                        // If reading the machine id fails, the result falls back to the user id,
                        // or to the device name when the user id is 0. If that fallback throws as
                        // well, the outer catch leaves ret empty.
                        try
                        {
                            if (sTypeValue == "1")
                            {
                                ret = LocalMachine.GetBuyMachineString();
                            }
                            else
                            {
                                ret = LocalMachine.GetMachineString();
                            }
                        }
                        catch
                        {
                            ret = MyLiveInfo.Instance.nimouid == 0 ? LocalMachine.GetDeviceNameString() : MyLiveInfo.Instance.nimouid.ToString();
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }

            return ret;
        }
        #endregion
    }
}
