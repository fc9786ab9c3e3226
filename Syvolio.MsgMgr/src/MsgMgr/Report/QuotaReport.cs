/*
 * Wraps the quota reporting proxy. QuotaInit caches the GPU and CPU names, screen resolution and
 * DPI, then initialises the proxy. The two report methods stamp common dimensions onto each item
 * before forwarding it. QuotaInit should run first: until then the cached strings are empty and
 * resolution and DPI read as "0-0". Each method catches every exception and only traces it, so
 * reporting failures never reach callers.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Report;
using BelvaTra.LoginProxy;
using Syvolio.MsgMgr.Login;
using Syvolio.MsgMgr.Info;
using BelvaTra.Kit;
using System.Diagnostics;
using System.Reflection;

namespace Syvolio.MsgMgr.Report
{
    public class QuotaReport
    {

        Random rd = new Random();
        private string vga = "";
        private string cpu = "";

        #region 初始化
        public void QuotaInit(long lUid, string sChannel = "offical", string sProduct = "pc_exepush", string sVersion = "1.0.0.0")
        {
            try
            {
                vga = LocalMachine.GetVideoControllerNameString();
                cpu = LocalMachine.GetCpuNameString();
                // Both calls fill, by reference, the resolution and DPI fields declared further
                // down; RealTimeMultipleReport reads them later.
                LocalMachine.GetResolving(ref resolving_x, ref resolving_y);
                LocalMachine.GetDPi(ref dpi_x, ref dpi_y);
                QuotaReportProxy.QuotaInit(lUid, sChannel, sProduct, sVersion, "nimopc.api.info", "http://statwup.example", true);
                // Sends an openapp event once the proxy is initialised. An exception in any
                // earlier step skips both the proxy initialisation and this event.
                ReportModule.ReportNomal("user.state", "openapp", "1", "打开APP", null);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        #endregion
        #region 退出
        public void UnInit()
        {
            try
            {
                QuotaReportProxy.UnInit();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        #endregion
        #region 实时多属性
        private int resolving_x;
        private int resolving_y;
        private double dpi_x;
        private double dpi_y;
        /// <summary>
        /// Mutates the caller's item in place and creates any missing dictionary. Indexer
        /// assignment overwrites any value the caller already set for these keys. A null item is
        /// still forwarded to the proxy unchanged.
        /// </summary>
        public void RealTimeMultipleReport(RealTimeQuotaReportMultipleDimAndFiled item, bool bOtherModule)
        {
            try
            {
                if (item != null)
                {
                    if (item.FieldsKeyValue == null)
                    {
                        item.FieldsKeyValue = new Dictionary<string, double>();
                    }
                    // uid is always set, with 0 when no one is logged in.
                    item.FieldsKeyValue["uid"] = LoginImpl.Instance.IsLogined() ? LoginImpl.Instance.m_lUid : 0;

                    if (item.DimsKeyValue == null)
                    {
                        item.DimsKeyValue = new Dictionary<string, string>();
                    }
                    item.DimsKeyValue["guid"] = LocalMachine.GetMachineString();
                    // Copies guid so both keys carry the same machine string.
                    item.DimsKeyValue["_sguid"] = item.DimsKeyValue["guid"];
                    item.DimsKeyValue["contry_flg"] = DataCenter.Instance.sUILcid;
                    item.DimsKeyValue["platform"] = "pc_exepush";
                    item.DimsKeyValue["room_id"] = MyLiveInfo.Instance.lRoomId.ToString();
                    // This is null when there is no entry assembly, because the null-conditional
                    // chain stops there.
                    item.DimsKeyValue["version"] = Assembly.GetEntryAssembly()?.GetName().Version.ToString();
                    // The two values are joined with a hyphen; for example, 1920 and 1080 give
                    // "1920-1080".
                    item.DimsKeyValue["resolving"] = (resolving_x).ToString() + "-" + (resolving_y).ToString();
                    item.DimsKeyValue["dpi"] = (dpi_x).ToString() + "-" + (dpi_y).ToString();
                    item.DimsKeyValue["vga"] = vga;
                    item.DimsKeyValue["cpu"] = cpu;
                    item.DimsKeyValue["userid"] = MyLiveInfo.Instance.sUserSyvolioId;
                    item.DimsKeyValue["nick"] = MyLiveInfo.Instance.sNick;
                }

                QuotaReportProxy.RealTimeMultipleDimAndFiledReport(item);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region 耗时多属性
        /// <summary>
        /// Unlike RealTimeMultipleReport, this keeps a caller-supplied uid and adds none when no
        /// one is logged in. It stamps only the country, guid, platform and version dimensions. The
        /// proxy's string result is returned, or an empty string if anything throws.
        /// </summary>
        public string TickTimeMultipleReport(TickTimeQuotaReportMultipleDimAndFiled item)
        {
            try
            {
                if (item != null)
                {
                    if (item.FieldsKeyValue == null)
                    {
                        item.FieldsKeyValue = new Dictionary<string, double>();
                    }
                    if (!item.FieldsKeyValue.ContainsKey("uid") && LoginImpl.Instance.IsLogined())
                    {
                        item.FieldsKeyValue["uid"] = LoginImpl.Instance.IsLogined() ? LoginImpl.Instance.m_lUid : 0;
                    }

                    if (item.DimsKeyValue == null)
                    {
                        item.DimsKeyValue = new Dictionary<string, string>();
                    }
                    item.DimsKeyValue["contry_flg"] = DataCenter.Instance.sUILcid;
                    item.DimsKeyValue["guid"] = LocalMachine.GetMachineString();
                    item.DimsKeyValue["_sguid"] = item.DimsKeyValue["guid"];
                    item.DimsKeyValue["platform"] = "pc_exepush";
                    item.DimsKeyValue["version"] = Assembly.GetEntryAssembly()?.GetName().Version.ToString();
                }


                return QuotaReportProxy.TickTimeMultipleDimAndFiledReport(item);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }

            return "";
        }
        #endregion
    }
}
