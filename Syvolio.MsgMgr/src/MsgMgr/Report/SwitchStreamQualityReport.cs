/*
 * Turns one stream-switch outcome into a quota record for the liveswitch table. The switch type
 * sets success and msg and is also sent as rect_code. The send statistics go in as numeric fields,
 * and the live, device, context and network dimensions are read at call time from the same sources
 * as the other reports before the record goes to ReportModule.Quota.RealTimeMultipleReport.
 */
using System.Collections.Generic;
using BelvaTra.Report;
using BelvaTra.Kit;
using Syvolio.MsgMgr.Info;

namespace Syvolio.MsgMgr.Report
{
    /// <summary>
    /// Each call sends one record to the switch table. Unlike start-live, nothing is deduplicated.
    /// </summary>
    public class SwitchStreamQualityReport
    {
        /// <summary>
        /// These integers reach the report through rect_code, so renumbering a member changes what
        /// is recorded.
        /// </summary>
        public enum SWITCH_REPORT_TYPE
        {
            SWITCH_STREAM_SUCCEED = 100, // 有效切流
            SWITCH_STREAM_FAIL = 200, // 无效切流
            ERR_SWITCH_STREAM_TIME_LIMIT = 202, // 两次切流小于阈值
        }
        
        //切流质量上报
        public static void ReportSwitchStreamQuality(SWITCH_REPORT_TYPE iType,
                                                     int avg_video_sent_cnt,
                                                     float variance_video_sent_cnt,
                                                     int total_sent_video_cnt,
                                                     string video_sent_cnt)
        {
            RealTimeQuotaReportMultipleDimAndFiled item =
            new RealTimeQuotaReportMultipleDimAndFiled();
            item.DimsKeyValue = new Dictionary<string, string>();
            item.FieldsKeyValue = new Dictionary<string, double>();
            item.sTable = "syvolio.anchor.liveswitch";
            item.sReportModule = "nimotv-pc";
            item.sReportType = "start.live.quality";

            //成功还是失败 success 1 是 0 否
            switch(iType)
            {
                // There is no default branch. A value outside the three members, such as
                // (SWITCH_REPORT_TYPE)5, adds neither success nor msg, but rect_code is still sent
                // as "5".
                case SWITCH_REPORT_TYPE.SWITCH_STREAM_SUCCEED://有效切流
                    item.DimsKeyValue.Add("success","1");
                    item.DimsKeyValue.Add("msg", "有效切流");
                    break;
                case SWITCH_REPORT_TYPE.SWITCH_STREAM_FAIL:
                    item.DimsKeyValue.Add("success","0");
                    item.DimsKeyValue.Add("msg", "无效切流");
                    break;
                case SWITCH_REPORT_TYPE.ERR_SWITCH_STREAM_TIME_LIMIT:
                    item.DimsKeyValue.Add("success","0");
                    item.DimsKeyValue.Add("msg","两次切流小于阈值");
                    break;
            }
            
            // state, second_code and cost_time are fixed at 0 for switch records.
            item.DimsKeyValue.Add("state", 0.ToString());//stateType
            // rect_code is the enum's integer, so ERR_SWITCH_STREAM_TIME_LIMIT is sent as "202".
            item.DimsKeyValue.Add("rect_code",((int)iType).ToString());
            item.DimsKeyValue.Add("second_code", 0.ToString());
            item.DimsKeyValue.Add("push_type", MyLiveInfo.Instance.iStreamUpType.ToString());
            item.DimsKeyValue.Add("cdn_flag", MyLiveInfo.Instance.iCdn_Flag.ToString()); //SyvolioCdnType
            item.DimsKeyValue.Add("game_id",MyLiveInfo.Instance.roomType.ToString());
            item.DimsKeyValue.Add("device_name", LocalMachine.GetOSVerString());
            item.DimsKeyValue.Add("device_ver", LocalMachine.GetCpuNameString());


            // The per-interval counts come in as one preformatted string dimension. The aggregates
            // go as numeric fields.
            item.DimsKeyValue.Add("video_sent_cnt", video_sent_cnt);
            // The int and float arguments widen to double implicitly. A variance of 0.1f arrives
            // as about 0.10000000149, because the float's exact value is kept.
            item.FieldsKeyValue.Add("avg_video_sent_cnt", avg_video_sent_cnt); //int
            item.FieldsKeyValue.Add("variance_video_sent_cnt", variance_video_sent_cnt); //float
            item.FieldsKeyValue.Add("total_sent_video_cnt",total_sent_video_cnt); //int

//耗时关联各阶段
            item.FieldsKeyValue.Add("cost_time", 0);
            item.DimsKeyValue.Add("context", DataCenter.Instance.sLiveContext);
            // net_type is "" when getNetName finds no interface with traffic in both directions or
            // the lookup fails.
            item.DimsKeyValue.Add("net_type", NetInterface.getNetName());
            ReportModule.Quota.RealTimeMultipleReport(item, false);
        }
    }
}
