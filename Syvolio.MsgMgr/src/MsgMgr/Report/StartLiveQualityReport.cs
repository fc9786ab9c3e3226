/*
 * Tracks one start-live attempt and reports its steps as real-time quality records.
 * BeginToStartLive records the start time and clears both flags. ReportStartLiveQuality then sends
 * a record per call, and EndToStartLiveReport marks the attempt finished so later calls are
 * dropped until the next BeginToStartLive. Within an attempt, only the first failure is reported
 * while successes keep going through. The state lives in static fields shared by all callers.
 */
using BelvaTra.Report;
using BelvaTra.Kit;
using Syvolio.MsgMgr.Info;
using System;
using System.Collections.Generic;

namespace Syvolio.MsgMgr.Report
{
    public class StartLiveQualityReport
    {
        /// <summary>
        /// Each step's integer is sent as the state dimension.
        /// </summary>
        public enum STARTLIVE_STEP
        {
            LIVE_GET_ROOM_INFO = 100,//获取房间信息
            LIVE_GET_ROOM_STATUS = 101,//获取房间状态
            LIVE_START_LIVE = 102,//开始直播
            LIVE_GET_PUSH_INFO = 103,//获取推流链接
            LIVE_START_PUSH = 104,//开始推流
            LIVE_GET_VP_SUCCESS = 105,//获取vp地址
            LIVE_MEDIA_CONNECTED = 106,//已连上媒体网络
            LIVE_GET_HUYATOKEN = 107,//获取token
            LIVE_OBS_START_PUSH_STREAM = 108,//启动obs推流
            LIVE_BEGIN_LIVE = 109,//开始直播
        }

        /// <summary>
        /// SUCCESS and BIZ_SUCCESS share the value 100, so both send rect_code "100" and cannot be
        /// told apart in reports.
        /// </summary>
        public enum SUCCESS_FAILT_CODE
        {
            SUCCESS = 100,//成功
            BIZ_SUCCESS = 100, // 开播请求成功
            ERR_UNKNOWN = 200,//未知失败
            ERR_UID_INVALID = 1,//UID无效
            ERR_ROOM_INFO_FAIL = 10, // 获取房间信息异常
            ERR_ROOM_ID_INVALID = 11, // 获取到无效房间id 
            ERR_ROOM_STATUS_FAIL = 12, // 获取房间状态异常
            ERR_START_LIVE_FAIL = 13, // 开始直播异常
            ERR_PUSH_URL_FAIL = 14, // 获取推流地址异常
            ERR_PUSH_INFO_FAIL = 15, // 获取推流详细信息异常
            ERR_GET_HUYATOKEN_FAIL = 16, // 获取token失败
            ERR_BEGIN_LIVE_FAIL = 17, // 开始直播信令发送失败
            ERR_PARAM_INVALID = 20, //开播请求参数异常
            ERR_INIT_FAIL = 21, // 开播请求初始化失败
            ERR_ZENTERIX_VP_TIME_OUT = 30, // 获取huyavp超时
            ERR_ZENTERIX_VP_TRY_TIME_OUT = 31,//获取huyavp超时
            ERR_ZENTERIX_NO_VP_TIME_OUT = 32, // 获取不到huyavp
            ERR_ZENTERIX_LINK_TIME_OUT = 33, // huyalink超时
            ERR_ZENTERIX_PUSH_FAIL = 34, // huya推流失败
            ERR_ZENTERIX_PUSH_TIME_OUT = 35, // huya推流到连接建立成功超时
            ERR_ZENTERIX_VP_ERR = 36, // huyavp-400
            ERR_RTMP_RETRY_TIME_OUT = 50, // rtmp断线重连超时
            ERR_RTMP_CONNECT_TIME_OUT = 51, // rtmp连接超时
            ERR_RTMP_CONNET_FAIL = 52, // rtmp连接失败
            ERR_RTMP_PUSH_FAIL = 53, // rtmp推流时socket异常
            ERR_RTMP_PUSH_TIME_OUT = 54, // rtmp推流超时
            ERR_SW_PUSH_FAIL = 70,// sw硬编推流失败
            ERR_SW_PUSH_TIME_OUT = 71,// sw硬编推流超时
            ERR_GAME_ENCODE_INIT_FAIL = 80, // 游戏直播编码初始化失败
            ERR_GAME_CAPTURE_INIT_FAIL = 81, // 游戏直播采集初始化失败
            ERR_GAME_AUDIO_ENCODE_FAIL = 82, // 游戏直播音频编码失败 
            ERR_GAME_VIDEO_ENCODE_FAIL = 83, // 游戏直播视频编码失败
            ERR_CAMERA_INIT_FAIL = 90,// 摄像头开启失败 
            ERR_CAMERA_INIT_TIME_OUT = 91, // 摄像头开启超时
            ERR_OBS_ERROR = 92, // OBS开播失败
            ERR_MEDIASDK_ERROR = 93//MultiDoc合流失败
        }
        public static long lSwitchStreamCount = 0;//切流计数

        private static long lBeginTm;//开始时间
        /// <summary>
        /// Set by EndToStartLiveReport; while it is true, every report call returns at once.
        /// </summary>
        private static bool bIsFinish = false;
        private static bool bIsReportFailtLiving = false;//是否上报过了失败一次

        //开始上报
        public static void BeginToStartLive()
        {
            //开始开播请求到推拉流结束，产生一条上报记录
            lBeginTm = DateTime.Now.Ticks;
            // Clearing both flags reopens reporting, including room for one new failure.
            bIsFinish = false;
            bIsReportFailtLiving = false;
        }
        //结束上报
        public static void EndToStartLiveReport()
        {
            bIsFinish = true;
            bIsReportFailtLiving = false;
        }

        /// <summary>
        /// Any success value other than 1 counts as a failure for deduplication, but only 0
        /// triggers the log at the end. Example after BeginToStartLive: step 100 with success 1 is
        /// sent. Step 104 with success 0 is sent, sets the flag and is logged. Step 106 with
        /// success 0 is dropped. Step 109 with success 1 is still sent. After EndToStartLiveReport,
        /// nothing is sent.
        /// </summary>
        public static void ReportStartLiveQuality(STARTLIVE_STEP iStep,SUCCESS_FAILT_CODE rect_code, string sMsg, int second_code, string sBusMsg, int success)
        {
            if(bIsFinish)//如果上报已ok
            {
                return;
            }
            if (success != 1 && bIsReportFailtLiving)//如果已经有一次失败了，就不再报失败报成功
            {
                return ;
            }
            if (success != 1)//做过失败标记
            {
                // The flag is set before the record is built, so even if building or sending
                // throws, later failures are already suppressed.
                bIsReportFailtLiving = true;
            }
            RealTimeQuotaReportMultipleDimAndFiled item =
            new RealTimeQuotaReportMultipleDimAndFiled();
            item.DimsKeyValue = new Dictionary<string, string>();
            // cost_time is the only field: the milliseconds elapsed since BeginToStartLive, so a
            // report 1.5 s later gives 1500. If BeginToStartLive never ran, lBeginTm is 0 and the
            // value spans every tick since year one.
            item.FieldsKeyValue = new Dictionary<string, double>();
            item.sTable = "syvolio.anchor.livestart";
            item.sReportModule = "nimotv-pc";
            item.sReportType = "start.live.quality";

            //成功还是失败 success 1 是 0 否
            item.DimsKeyValue.Add("rect_code", ((int)rect_code).ToString());
            // Add throws if a key is added twice, so each key may appear only once.
            item.DimsKeyValue.Add("second_code", second_code.ToString());
            item.DimsKeyValue.Add("success", success.ToString());
            item.DimsKeyValue.Add("push_type", MyLiveInfo.Instance.iStreamUpType.ToString());
            // state carries the step here, whereas the broken-stream record sends 0.
            item.DimsKeyValue.Add("state",((int)iStep).ToString());
            item.DimsKeyValue.Add("cdn_flag", MyLiveInfo.Instance.iCdn_Flag.ToString()); //SyvolioCdnType
            item.DimsKeyValue.Add("game_id", MyLiveInfo.Instance.roomType.ToString());
            item.DimsKeyValue.Add("msg", sMsg); //syvolioErrorMsg
            item.DimsKeyValue.Add("biz_msg", sBusMsg);//syvolio.service.liveRet

            //耗时关联各阶段
            item.FieldsKeyValue.Add("cost_time", TimeSpan.FromTicks(DateTime.Now.Ticks - lBeginTm).TotalMilliseconds);

            item.DimsKeyValue.Add("context", DataCenter.Instance.sLiveContext);
            item.DimsKeyValue.Add("device_name", LocalMachine.GetOSVerString());
            item.DimsKeyValue.Add("device_ver", LocalMachine.GetCpuNameString());
            // Enumerates the network adapters again on every call.
            item.DimsKeyValue.Add("net_type", NetInterface.getNetName());
            ReportModule.Quota.RealTimeMultipleReport(item, false);

            if (success == 0 )//如果是开播失败
            {
                // Only success 0 reaches this log, and the message joins sMsg and sBusMsg with a
                // hyphen.
                MsgServer.Instance.ReportLog("开播失败 " + sMsg + "-" + sBusMsg, MsgServer.step_type.start_live);
            }
        }
    }
}
