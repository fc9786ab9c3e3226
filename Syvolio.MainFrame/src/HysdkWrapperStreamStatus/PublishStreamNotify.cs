namespace HysdkWrapperStreamStatus
{
    // <summary>
    // 通知协议码定义
    // </summary>
    public enum ProtocolTypeDefine
    {
        /// <summary>
        /// 通知：推流打开，上层可以进行预览了，但此时不能保证编码已经启动，请先通过 GetEncodeStatus 接口查询
        /// </summary>
        kProtocolTypeDefine_NotifyPublishStreamOpen = 1,
        /// <summary>
        /// 通知：推流建连或重连 成功/失败
        /// </summary>
        kProtocolTypeDefine_NotifyPublishStreamOpenResult = 2,
        /// <summary>
        /// 通知：推流关闭，这时需要上层停止预览采集了。这里要注意一个场景：SYVOLIO 业务每次推流结束后不会马上销毁该 Stream 的 Handle，而是把 userData 信息更换为 NULL 用于检查超时进行重用的，这时候通知的 context_data 参数为空
        /// </summary>
        kProtocolTypeDefine_NotifyPublishStreamClose = 3,
        /// <summary>
        /// 通知：推流上传第一帧成功
        /// </summary>
        kProtocolTypeDefine_NotifyPublishStreamUploadFirstFrame = 4,
        /// <summary>
        /// 通知：推流状态上报，SDK 每5秒上报一次，告知上层总的码率，上传 FPS，动态网络丢包率以及服务器上报的音/视频 SEI 相关数据
        /// </summary>
        kProtocolTypeDefine_NotifyPublishStreamStatusReport = 5,
        /// <summary>
        /// 通知：切流成功。如果SDK 检测登录状态发生变化（被踢下线、登录其他的 token 成功了）就则会走切流通知；
        /// 通知结构体NMPublishStreamSwitchStreamStatus
        /// </summary>
        kProtocolTypeDefine_NotifyPublishStreamSwitchStream = 6,
        /// <summary>
        /// 通知：推流服务器状态推送，如果服务器不主动通知可以直接轮询 GetRtmpServerStreamStatus 接口
        /// </summary>
        kProtocolTypeDefine_NotifyRtmpServerStreamStatus = 7,
        /// <summary>
        /// 通知：连麦推流状态更新通知
        /// </summary>
        kProtocolTypeDefine_NotifyPublishStreamZenterixLinkStatus = 8,
    } // enum ProtocolTypeDefine

    
    // <summary>
    // 推流被关闭原因定义
    // </summary>
    public enum PublishStreamCloseReason
    {
        /// <summary>
        /// Only 0 follows a stop that was asked for. Codes 1 to 6 and 9999 all end the stream on a
        /// failure.
        /// </summary>
        kPublishStreamCloseReason_ContextStop = 0,                  // 用户主动请求停止推流
        /// <summary>
        /// This failure happens while connecting. Codes 2 to 6 report an upload that had already
        /// started.
        /// </summary>
        kPublishStreamCloseReason_LinkOpenFail = 1,                 // 建连失败
        kPublishStreamCloseReason_LinkBroken = 2,                   // 上传失败，链路断裂
        kPublishStreamCloseReason_LinkQualityBadBlock = 3,          // 上传失败，链路丢包严重
        kPublishStreamCloseReason_LinkQuelityBadLossrateHigh = 4,   // 上传失败，网络状况极差
        kPublishStreamCloseReason_ServerNotifyChangeStream = 5,     // 上传失败，另一台设备在推流
        kPublishStreamCloseReason_LinkSendTimeout = 6,              // 上传失败，system buffer堵塞严重
        /// <summary>
        /// Codes 7 to 9998 have no name, but a cast from int keeps such a code, so a switch over
        /// this enum should also handle unnamed values. The numbers must match what the streaming
        /// engine reports.
        /// </summary>
        kPublishStreamCloseReason_Unknown = 9999,                   // 异常失败，未知原因
    }

    // <summary>
    // 连麦链路状态
    // </summary>
    public enum PublishStreamZenterixLinkStatus
    {
        /// <summary>
        /// 连麦链路异常
        /// </summary>
        kPublishStreamZenterixLinkStatus_LinkError = 0,
    }
}
