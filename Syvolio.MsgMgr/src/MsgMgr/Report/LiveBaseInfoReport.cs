/*
 * Builds one quota record for the liveinfo table from the caller's frame rates, bitrates and
 * volume plus the switching and linking flags, then passes it to
 * ReportModule.Quota.RealTimeMultipleReport. Live, device, context and network dimensions are read
 * from MyLiveInfo, LocalMachine, DataCenter and NetInterface at call time, so the record carries
 * whatever those hold at that moment.
 */
using BelvaTra.Report;
using BelvaTra.Kit;
using System.Collections.Generic;
using Syvolio.MsgMgr.Info;
using static Syvolio.MsgMgr.Report.StartLiveQualityReport;

namespace Syvolio.MsgMgr.Report
{
    /// <summary>
    /// Periodic live status snapshot. Rates and bitrates are sent as double fields.
    /// </summary>
    public class LiveBaseInfoReport
    {
        /// <summary>
        /// The nine int counters become fields named exactly like their parameters, and the two
        /// flags become "1" or "0" dimensions. Nothing is checked, so zero or negative values are
        /// sent as given.
        /// </summary>
        public static void LiveBaseInfoQuality(
            bool is_switching,
            bool is_linking,
            int video_capture_rate, // 视频采集帧率
            int video_encode_input_rate, // 视频编码输入帧率
            int video_encode_output_rate, // 视频编码输出帧率

            int video_sent_rate, // 视频发送帧率
            int video_sent_bitrate, // 视频发送码流
            int audio_capture_rate, // 音频采集帧率

            int audio_sent_rate, // 音频发送帧率
            int audio_sent_bitrate, // 音频发送码流
            int audio_render_volume) // 音频渲染音量
        {
            // A new item and new dictionaries are made on every call, so keys from earlier calls
            // never collide. Within one call each key must be added only once, because
            // Dictionary.Add throws on a repeated key.
            RealTimeQuotaReportMultipleDimAndFiled item =
            new RealTimeQuotaReportMultipleDimAndFiled();
            item.DimsKeyValue = new Dictionary<string, string>();
            item.FieldsKeyValue = new Dictionary<string, double>();
            // The table name is what separates these records from the break, start and switch
            // records, which share the same module and report type.
            item.sTable = "syvolio.anchor.liveinfo";
            item.sReportModule = "nimotv-pc";
            item.sReportType = "start.live.quality";

            // These header dimensions are fixed so the record matches the shared
            // start.live.quality schema.
            item.DimsKeyValue.Add("state", 0.ToString()); //apply to every reporting
            item.DimsKeyValue.Add("success","0");
            item.DimsKeyValue.Add("rect_code","0");
            item.DimsKeyValue.Add("msg",""); //append
            item.DimsKeyValue.Add("second_code", 0.ToString());
            item.DimsKeyValue.Add("biz_msg","");//append

            item.DimsKeyValue.Add("push_type", MyLiveInfo.Instance.iStreamUpType.ToString());
            item.DimsKeyValue.Add("cdn_flag", MyLiveInfo.Instance.iCdn_Flag.ToString()); //SyvolioCdnType
            item.DimsKeyValue.Add("game_id", MyLiveInfo.Instance.roomType.ToString());
            // device_name carries the OS version string and device_ver the CPU name, the same
            // mapping the other reports use.
            item.DimsKeyValue.Add("device_name", LocalMachine.GetOSVerString());
            item.DimsKeyValue.Add("device_ver", LocalMachine.GetCpuNameString());
            item.DimsKeyValue.Add("context", DataCenter.Instance.sLiveContext);


    //耗时关联各阶段
            item.FieldsKeyValue.Add("cost_time", 0);
            // getNetName returns "" when no interface has traffic in both directions or the lookup
            // fails, so net_type can be empty.
            item.DimsKeyValue.Add("net_type", NetInterface.getNetName());
            // is_background is always "0".
            item.DimsKeyValue.Add("is_background", "0");
            item.DimsKeyValue.Add("is_switching", is_switching ? "1" : "0");
            item.DimsKeyValue.Add("is_linking",is_linking ? "1" : "0");
            // Each int converts to double exactly, so for example a capture rate of 30 is sent as
            // 30.0.
            item.FieldsKeyValue.Add("video_capture_rate", (double)video_capture_rate);
            item.FieldsKeyValue.Add("video_encode_input_rate", (double)video_encode_input_rate);
            item.FieldsKeyValue.Add("video_encode_output_rate", (double)video_encode_output_rate);
            item.FieldsKeyValue.Add("video_sent_rate", (double)video_sent_rate);
            item.FieldsKeyValue.Add("video_sent_bitrate", (double)video_sent_bitrate);
            item.FieldsKeyValue.Add("audio_capture_rate", (double)audio_capture_rate);
            item.FieldsKeyValue.Add("audio_sent_rate",(double) audio_sent_rate);
            item.FieldsKeyValue.Add("audio_sent_bitrate",(double) audio_sent_bitrate);
            item.FieldsKeyValue.Add("audio_render_volume",(double) audio_render_volume);
            ReportModule.Quota.RealTimeMultipleReport(item, false);
        }
    }
}
