/*
 * Builds and sends one real-time quality record when a live stream breaks. The caller passes the
 * break cause and the recent per-stage video and audio counts. The method packs which of those
 * counts are positive into a bit mask. It then fills a fixed set of dimensions from the live-info
 * singletons, the local machine and the active network adapter, and hands the item to
 * ReportModule.Quota.RealTimeMultipleReport. Start-of-live dimensions such as state, success,
 * rect_code and second_code are sent with fixed zero or empty values.
 */
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using Syvolio.MsgMgr.Info;
using BelvaTra.Kit;

namespace Syvolio.MsgMgr.Report
{
    public class BrokenStreamQualityReport
    {
        /// <summary>
        /// Each value is sent as its integer in linkbreak_type, so renumbering a member changes
        /// what the reports carry.
        /// </summary>
        public enum BROKEN_STREAM_CODE_TYPE
        {
            INITIATIVE_BREAK_RTMP_BLOCK = 1, // rtmp推流阻塞过长
            INITIATIVE_BREAK_UDB_LOSS = 2, // udp丢流过多
            INITIATIVE_BREAK_LINKMIC = 3, // linkmic导致业务侧主动断流
            INITIATIVE_BREAK_SERVER_NOTIFY = 4, // 服务端通知断开
            EXCEPTION_BREAK_RTMP_BROKEN = 5, // rtmp推流断流
            EXCEPTION_BREAK_UDP_BROKEN = 6 // udp推流断流
        }

        // 炫彩NG云控：106
        public enum BROKEN_STREAM_TYPE
        {
            UPLOAD_STREAM_INTERRUPT = 0, //炫彩业务侧要求产生的状态 炫彩开播侧的 对应huya 后台会通知关流
        }
        
        //断流质量上报
        public static void BrokenStreamQuality(
            BROKEN_STREAM_CODE_TYPE iType,
            int collect_video_cnt, // 最近5s视频采集数
            int before_encode_video_cnt, // 最近5s视频编码前数
            int after_encode_video_cnt, // 最近5s视频编码后数
            int send_video_cnt, // 最近5s视频发送数（成功排队）
            int collect_audio_cnt, // 最近5s音频采集数
            int before_audio_cnt, // 最近5s音频编码前数
            int after_audio_cnt, // 最近5s音频编码后数
            string linkbreak_reason, // 断流原因
            bool bIsSwitchStream) // 是否切流中
        {
            // Each positive counter sets one bit: video capture 1, pre-encode 2, post-encode 4,
            // send 8, audio capture 16, audio pre-encode 32 and audio post-encode 64. The mask
            // therefore ranges from 0 to 127 and shows which stages still saw data.
            int final_state = 0;
            if(collect_video_cnt>0)
            {
                final_state = final_state + 1;
            }
            if(before_encode_video_cnt>0)
            {
                final_state = final_state + 2;
            }
            if(after_encode_video_cnt>0)
            {
                final_state = final_state + 4;
            }
            if(send_video_cnt>0)
            {
                final_state = final_state + 8;
            }
            if(collect_audio_cnt >0)
            {
                final_state = final_state + 16;
            }
            if(before_audio_cnt >0)
            {
                final_state = final_state + 32;
            }
            if(after_audio_cnt >0)
            {
                final_state = final_state + 64;
            }

            // There is no try/catch in this method, so an exception from the singletons,
            // LocalMachine or the reporter propagates to the caller.
            RealTimeQuotaReportMultipleDimAndFiled item =
            new RealTimeQuotaReportMultipleDimAndFiled();
            item.DimsKeyValue = new Dictionary<string, string>();
            item.FieldsKeyValue = new Dictionary<string, double>();
            item.sTable = "syvolio.anchor.livebroke";
            item.sReportModule = "nimotv-pc";
            item.sReportType = "start.live.quality";

            //成功还是失败 success 1 是 0 否
            item.DimsKeyValue.Add("state", 0.ToString()); //apply to every reporting
            item.DimsKeyValue.Add("success","0");
            item.DimsKeyValue.Add("rect_code","0");
            item.DimsKeyValue.Add("msg",""); //append
            item.DimsKeyValue.Add("second_code", 0.ToString());
            item.DimsKeyValue.Add("biz_msg","");//append

            item.DimsKeyValue.Add("push_type", MyLiveInfo.Instance.iStreamUpType.ToString());
            item.DimsKeyValue.Add("cdn_flag", MyLiveInfo.Instance.iCdn_Flag.ToString()); //SyvolioCdnType
            item.DimsKeyValue.Add("game_id", MyLiveInfo.Instance.roomType.ToString());
            item.DimsKeyValue.Add("is_switching", bIsSwitchStream ? "1" : "0");
            item.DimsKeyValue.Add("linkbreak_type", ((int)iType).ToString());
            item.DimsKeyValue.Add("linkbreak_reason", linkbreak_reason);
            // The mask is sent in base 2. With only video capture at 5 and pre-encode at 3,
            // final_state is 1+2=3 and the string is "11". All counters zero gives "0", and all
            // positive gives "1111111".
            item.DimsKeyValue.Add("final_state", Convert.ToString(final_state,2));
            item.DimsKeyValue.Add("device_name", LocalMachine.GetOSVerString());
            item.DimsKeyValue.Add("device_ver", LocalMachine.GetCpuNameString());
            item.DimsKeyValue.Add("context", DataCenter.Instance.sLiveContext);


        //耗时关联各阶段
            item.FieldsKeyValue.Add("cost_time", 0);
            // This is empty when no adapter qualifies or the adapter lookup throws.
            item.DimsKeyValue.Add("net_type", NetInterface.getNetName());
            ReportModule.Quota.RealTimeMultipleReport(item, false);
        }
    }
}
