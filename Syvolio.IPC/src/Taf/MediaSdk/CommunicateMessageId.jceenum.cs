namespace Syvolio.IPC.Taf.MediaSdk
{
        /// <summary>
    /// 命令ID
    /// </summary>
    public enum CommunicateMessageId
    {
        Unknown = 0,
        /// <summary>
        /// 获得直播推流域名事件
        /// </summary>
        RtmpPushUrlEvent = 1,

        /// <summary>
        /// 获得推流事件
        /// </summary>
        PublishEvent= 2,

        /// <summary>
        /// 获得停止推流事件
        /// </summary>
        UnPushlihEvent = 3,
        /// <summary>
        /// These members have no explicit values and count on from 3: InitSdk is 4, UninitSdk 5,
        /// StartSdk 6, StopSdk 7 and Exit 8.
        /// </summary>
        InitSdk,
        UninitSdk,

        /// <summary>
        /// 开始推流
        /// </summary>
        StartSdk,
        StopSdk,
        Exit,
    }
}
