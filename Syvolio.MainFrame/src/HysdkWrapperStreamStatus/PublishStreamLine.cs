using BelvaTra;

namespace HysdkWrapperStreamStatus
{
    /// <summary>
    /// Codes are grouped by range rather than declared in order: 0 means success, 1 to 4 are RTMP
    /// failures, 101 to 108 are failures on the ZENTERIX transport, and 9999 and 10000 are catch-all
    /// and close codes. A new code should stay inside its group's range so that range checks on the
    /// raw number keep working.
    /// </summary>
    public enum PublishStreamOpenError
    {
        
        /// <summary>
        /// 没有错误
        /// </summary>
        kPublishStreamOpenError_NoError = 0,
        
        /// <summary>
        /// 未知错误
        /// </summary>
        kPublishStreamOpenError_Unknown = 9999,
        
        /// <summary>
        /// 流关闭
        /// </summary>
        kPublishStreamOpenError_StreamClose = 10000,

        /// <summary>
        /// RTMP TCP连接失败
        /// </summary>
        kPublishStreamOpenError_RTMP_TcpConnectFail = 1,
        
        /// <summary>
        /// Names here keep their doubled RTMP_RTMP_ prefix exactly as written, because the member
        /// names are matched textually wherever they are serialised.
        /// </summary>
        kPublishStreamOpenError_RTMP_RTMP_Connect1Fail = 2,
        
        kPublishStreamOpenError_RTMP_ConnectStreamFail = 3,
        
        kPublishStreamOpenError_RTMP_RTMP_SetupURL2Fail = 4,
        /// <summary>
        /// The ZENTERIX group starts at 101, leaving 5 to 100 free for further RTMP codes.
        /// </summary>
        kPublishStreamOpenError_ZENTERIX_GetVpFail = 101,
        kPublishStreamOpenError_ZENTERIX_NoVp = 102,
        kPublishStreamOpenError_ZENTERIX_TcpConnectFail = 103,
        kPublishStreamOpenError_ZENTERIX_UpdConnectFail = 104,
        kPublishStreamOpenError_ZENTERIX_TcpLoginFail = 105,
        kPublishStreamOpenError_ZENTERIX_UdpLoginFail = 106,
        kPublishStreamOpenError_ZENTERIX_NoVp_NoResources = 107,

        /// <summary>
        /// This is the last member, so it has no trailing comma. A member added after it needs a
        /// comma placed here.
        /// </summary>
        kPublishStreamOpenError_ZENTERIX_NoVp_NoMatching = 108
    };
    
    /// <summary>
    /// The values are sparse (1, 3, 5, 6, 8, 15 to 18, 20 to 22). The gaps are unassigned, and a
    /// numeric value received for a gap casts to an unnamed enum value rather than failing.
    /// </summary>
    public enum MediaLineTypeDefine
    {
        /// <summary>
        /// -1 is the only negative value, so a check for a known line can test for a value &gt;= 0
        /// without listing every line.
        /// </summary>
        kMediaLineTypeDefine_UNKNOWN = -1,
        
        //直连线路
        
        kMediaLineTypeDefine_WS_RTMP = 1,	//网宿线路
        kMediaLineTypeDefine_AL_RTMP = 3,	//阿里线路
        
        kMediaLineTypeDefine_ZENTERIX_UDP = 5,  //联通线路
        kMediaLineTypeDefine_TX_RTMP = 6,  //腾讯线路，腾讯底层提供的链接操作
        kMediaLineTypeDefine_JS_RTMP = 8,  //金山线路
        
        //signal推流中转线路

        kMediaLineTypeDefine_ZENTERIX_RTMP = 15,    //联通中转线路
        kMediaLineTypeDefine_HW_RTMP   = 16,  //华为线路
        kMediaLineTypeDefine_BD_RTMP = 17,    //百度线路
        /// <summary>
        /// This is a distinct line id from kMediaLineTypeDefine_WS_RTMP (1). Comparing lines by
        /// value treats the two as different lines, even though the comment names the same vendor.
        /// </summary>
        kMediaLineTypeDefine_WS2_RTMP = 18,    //网宿线路，和kMediaLineTypeDefine_WS_RTMP不同的是，使用华为渠道的线上环境

        kMediaLineTypeDefine_SW_UDP = 20,  //陕西联通线路
        kMediaLineTypeDefine_ZG_UDP = 21, //智谷线路
        
        /// <summary>
        /// 22 is the highest defined line. Any loop or lookup table sized by the maximum line id
        /// has to grow if a higher id is added.
        /// </summary>
        kMediaLineTypeDefine_HWVR_RTMP = 22, //HW VR线路 (华为VR线路)
    }
    
    /// <summary>
    /// Reasons 0 to 6 are contiguous, and Unknown sits far away at 9999. A count taken as "Unknown
    /// minus one" would be wrong, so iterate over Enum.GetValues instead.
    /// </summary>
    public enum SwitchStreamReason
    {
        kSwitchStreamReason_ContextStop = 0,  	    //context stop导致的切线路
        kSwitchStreamReason_LinkOpenFail = 1,  	    //打开流链接失败导致的切线路
        kSwitchStreamReason_LinkBroken = 2,	        //打开流链接失败导致的切线路
        kSwitchStreamReason_LinkQualityBadBlock = 3, 	//链路质量差导致的切线路
        kSwitchStreamReason_LinkQuelityBadLossrateHigh = 4, 	//链路质量差导致的切线路
        kSwitchStreamReason_ServerNotifyChangeStream = 5, 	//server通知客户端切换线路
        kSwitchStreamReason_LinkSendTimeout = 6, 	//发送超时导致的切线路
        
        kSwitchStreamReason_Unknown = 9999
    }
    
    /// <summary>
    /// Only two transports exist, and the default value of a field of this type is RTMP (0).
    /// </summary>
    public enum PublishStreamTransType  //推流传输协议
    {
        kPublishStreamTransType_RTMP = 0,
        kPublishStreamTransType_Zenterix = 1
    }
}
