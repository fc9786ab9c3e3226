/*
 * Defines the numeric codes reported when starting a stream fails, grouped by hundreds. 100 is
 * unknown and 200 is success. 3xx are GPU encoder errors, 4xx encoder init errors and 500 the
 * audio encoder init error. 6xx are muxer init errors and 7xx RTMP network errors.
 */
namespace Syvolio.MsgMgr.Report
{
    /// <summary>
    /// obs上报开播错误信息错误码
    /// </summary>
    public enum OBS_STARTSTREAM_ERROR_CODE
    {
        /// <summary>
        /// Casting an integer that matches no member, such as 999, to this enum still succeeds but
        /// yields an unnamed value, so Enum.IsDefined is needed to tell such values from real
        /// codes.
        /// </summary>
        ERR_UNKONOWN = 100,                 //未被预定义的错误code
        SUCCESS = 200,                      //成功

        /// <summary>
        /// This block runs without gaps from 301 to 325, so a range check of 301–325 covers every
        /// GPU encoder error listed here.
        /// </summary>
        NV_ENC_ERR_NO_ENCODE_DEVICE = 301,  //找不到支持的GPU编码器
        NV_ENC_ERR_UNSUPPORTED_DEVICE = 302,//不支持的编码器device
        NV_ENC_ERR_INVALID_ENCODERDEVICE = 303,//无效的编码器device传入
        NV_ENC_ERR_INVALID_DEVICE = 304,//无效的device传入
        NV_ENC_ERR_DEVICE_NOT_EXIST = 305,//无效的device传入-device不存在
        NV_ENC_ERR_INVALID_PTR = 306,    //无效指针
        NV_ENC_ERR_INVALID_EVENT = 307,  //无效事件
        NV_ENC_ERR_INVALID_PARAM = 308,  //无效参数
        NV_ENC_ERR_INVALID_CALL = 309,   //无效调用
        NV_ENC_ERR_OUT_OF_MEMORY = 310,  //内存不够
        NV_ENC_ERR_ENCODER_NOT_INITIALIZED = 311,//编码器未初始化
        NV_ENC_ERR_UNSUPPORTED_PARAM = 312,     //不支持的参数
        NV_ENC_ERR_LOCK_BUSY = 313,             //上锁
        NV_ENC_ERR_NOT_ENOUGH_BUFFER = 314,     //缓冲区不够
        NV_ENC_ERR_INVALID_VERSION = 315,       //版本无效
        NV_ENC_ERR_MAP_FAILED = 316,            //内存映射失败
        NV_ENC_ERR_NEED_MORE_INPUT = 317,       //需要更多的input
        NV_ENC_ERR_ENCODER_BUSY = 318,          //编码器被占用
        NV_ENC_ERR_EVENT_NOT_REGISTERD = 319,//事件没有被注册
        NV_ENC_ERR_GENERIC = 320,            //通用错误，未知错误
        NV_ENC_ERR_INCOMPATIBLE_CLIENT_KEY = 321,//客户端key不兼容
        NV_ENC_ERR_UNIMPLEMENTED = 322,//未实现
        NV_ENC_ERR_RESOURCE_REGISTER_FAILED = 323,  //内存注册失败
        NV_ENC_ERR_RESOURCE_NOT_REGISTERED = 324,   //内存未被注册
        NV_ENC_ERR_RESOURCE_NOT_MAPPED = 325,      //内存未被映射

        /// <summary>
        /// Init-stage codes run from 400 to 404, with 404 as this stage's catch-all.
        /// </summary>
        NV_ENC_INIT_GPU_INDEX_ERR = 400,    //GPUindex错误
        NV_ENC_INIT_AVERROR_EXTERNAL = 401, //av错误
        NV_ENC_INIT_VERSION_ERR = 402,      //版本错误
        NV_ENC_INIT_NONE_ENCODER = 403,     //找不到编码器
        NV_ENC_INIT_OTHER_ERR = 404,        //其他错误

        AUDIO_ENCODER_INIT_ERR = 500,       //音频编码器初始化错误

        MUX_INIT_OS_OPEN_FAIL = 600,         //打开os文件或pipe文件失败
        MUX_INIT_PIPE_CREATE_FAIL = 601,     //创建pipe失败
        /// <summary>
        /// 602 is the only muxer code whose own comment calls for restarting OBS.
        /// </summary>
        MUX_INIT_SIGNAL_FAILURE = 602,       //信号失败，需要重启obs
        MUX_INIT_OTHER_ERR = 603,            //其他错误

        /// <summary>
        /// Network codes skip 701, so this group holds 700 and 702–707.
        /// </summary>
        RTMP_NET_WSAETIMEDOUT = 700,         //rtmp网络错误-连接超时
        RTMP_NET_WSAEACCES = 702,            //rtmp网络错误-防火墙拦截触发
        RTMP_NET_WSAECONNABORTED = 703,      //rtmp网络错误-连接异常中止
        RTMP_NET_WSAECONNRESET = 704,        //rtmp网络错误-连接被重置
        RTMP_NET_WSAHOST_NOT_FOUND = 705,    //rtmp网络错误-主机未找到
        RTMP_NET_WSANO_DATA = 706,           //rtmp网络错误-数据长度为0
        RTMP_NET_WSAEADDRNOTAVAIL = 707,     //rtmp网络错误-地址不可用
    }
}
