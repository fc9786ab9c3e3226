/*
 * Defines the integer codes the Syvolio namespace uses: server response results, function ids, PK
 * answer and outcome states, and selectors for payment, ranking, sharing, playback and video
 * quality. These are int-backed enums with explicit values, so a stored or compared value matches
 * a member by number, not by position or name. Where 0 is named, as in PKAnswerResult,
 * PKOverResult, PKShowResultOverReason, PKSituationType, PlaybackType and ShareOriginID, an unset
 * field reads as that member. Where 0 has no name, default(T) holds an unnamed value:
 * Enum.IsDefined returns false for it and ToString prints "0".
 */
namespace Syvolio
{
    /// <summary>
    /// Values are compared with numeric codes from the server, so every member carries an explicit
    /// number. Renumbering or reordering a member changes how a response is read. Codes are grouped
    /// by area in blocks of hundreds, such as 100s for auth, 500s for payment and 2200s for
    /// meetings. New codes belong in the matching block. default(SyvolioRspCode) is kMRC_OK, so an
    /// unset field or a failed parse into this enum reads as success.
    /// </summary>
    public enum SyvolioRspCode
    {
        /// <summary>
        /// Generic results used by every area. In this block only 0 is plain success; other blocks
        /// have their own non-zero OK-style codes, such as 400 and 500.
        /// </summary>
        kMRC_OK = 0,
        kMRC_FAILED = 1,
        kMRC_NOTFOUND = 2,
        kMRC_UNKNOWN = 3,
        kMRC_DB_FAILED = 4,
        kMRC_REDIS_FAILED = 5,
        kMRC_PARAMETER_ERR = 6,
        kMRC_OVERFREQUENCY = 7,
        kMRC_TARGET_NOTFOUND = 8,
        kMRC_LIMIT_NUM = 9,
        kMRC_NO_CONFIG = 10,
        /// <summary>
        /// The auth block runs 101 to 107. 100 has no member, so a response carrying 100 casts to
        /// an unnamed value.
        /// </summary>
        kMRC_AUTH_ERR = 101,
        kMRC_INVALID_USER = 102,
        kMRC_UDBTOKEN_ERR = 103,
        kMRC_UDBTOKEN_EXPIRED = 104,
        kMRC_AUTH_UDBBANED = 105,
        kMRC_ANONYMOUS_USER = 106,
        kMRC_CANCELLATION_USER = 107,
        /// <summary>
        /// Room and presenter results, contiguous from 201 to 217.
        /// </summary>
        kMRC_PRESENTER_AUTH_ERR = 201,
        kMRC_MASTEROFFLINE = 202,
        kMRC_AUTH_FORBID = 203,
        kMRC_PLAYBLACK_FINISHED = 204,
        kMRC_FORBID_AREA = 205,
        kMRC_PRESENTER_ONLINE = 206,
        kMRC_ROOMTYPE_ILLEGAL = 207,
        kMRC_MAX_CHARACTERS = 208,
        kMRC_USER_PROHIBITED_EDIT = 209,
        kMRC_REQ_AUDIT_TEXT_FAILED = 210,
        kMRC_TEXTURL_DECODE_EXCRPT = 211,
        kMRC_TEXTURL_ENCODE_EXCRPT = 212,
        kMRC_REQ_JAVA_FAILED = 213,
        KMRC_ROOM_THEME_EMPTY = 214,
        KMRC_ROOM_NOTEXIST = 215,
        kMRC_SENSITIVE_CONTENT = 216,
        kMRC_PRESENTER_LIVING = 217, // 主播直播中
        /// <summary>
        /// Chat message results, 300 to 304. The 800s hold a separate message block, so a message
        /// failure can arrive under either range.
        /// </summary>
        kMRC_MESSAGE_SENWORD = 300,
        kMRC_MESSAGE_BAN = 301,
        kMRC_MESSAGE_BLAKLIST = 302,
        kMRC_MESSAGE_INVALID_EMOTICON = 303,
        kMRC_MESSAGE_GM_REQUEST = 304,
        /// <summary>
        /// Although named OK, this is 400 and not 0. A check that compares only against kMRC_OK
        /// treats it as a different result.
        /// </summary>
        kMRC_PROP_LIST_OK = 400,
        kMRC_PROP_LIST_EXIST = 401,
        kMRC_PROP_LIST_NOTEXIST = 402,
        /// <summary>
        /// Payment success is 500. A caller that branches on kMRC_OK alone reads this as
        /// non-success, so payment handling must test for this value explicitly.
        /// </summary>
        kMRC_PAYRESPCODE_OK = 500,
        kMRC_PAYRESPCODE_CONFIRM = 501,
        kMRC_PAYRESPCODE_FAIL = 502,
        kMRC_PAYRESPCODE_NOTENOUGHMONEY = 503,
        kMRC_PAYRESPCODE_CLOSE = 504,
        kMRC_PAYRESPCODE_PAYINFORETURN = 505,
        kMRC_PAYRESPCODE_INVAILDTYPE = 506,
        kMRC_PAYRESPCODE_OVERLIMIT = 507,
        kMRC_PAYRESPCODE_UDB = 508,
        kMRC_PAYRESPCODE_ANTIBRUSH = 509,
        kMRC_PAYRESPCODE_PARAM = 510,
        kMRC_PAYRESPCODE_ACCOUNTDJ = 511,
        kMRC_PAYRESPCODE_OVERFREQUENCY = 512,
        kMRC_PAYRESPCODE_OVERTOTALLIMIT = 513,
        kMRC_PAYRESPCODE_ORDEREXIST = 514,
        kMRC_PAYRESPCODE_INBACKLIST = 515,
        kMRC_PAYRESPCODE_MYSQL = 516,
        kMRC_PAYRESPCODE_REDIS = 517,
        kMRC_PAYRESPCODE_UNKNOWN = 518,
        kMRC_PAYRESPCODE_SYSTEM_BUSY = 519,
        kMRC_PAYRESPCODE_GENORDERFAIL = 520,
        kMRC_PAYRESPCODE_PROPSTATUS = 521,
        kMRC_PAYRESPCODE_PAYHTTPTIMEOUT = 522,
        kMRC_PAYRESPCODE_ROOMCACHEFAIL = 523,
        kMRC_PAYRESPCODE_BACKPACK_EXPIRED = 524,
        kMRC_PAYRESPCODE_BACKPACK_FAIL = 525,
        kMRC_PAYRESPCODE_BACKPACK_TAKE = 526,
        kMRC_PAYRESPCODE_USERINFO_FAIL = 527,
        kMRC_PAYRESPCODE_CANNOT_CONSUME = 528,
        kMRC_PAYRESPCODE_ROYAL_GIFT = 529, //贵族守护，无法赠送
        /// <summary>
        /// The 600s mix user role, box-task, activity-claim and decoration results in one
        /// contiguous run up to 624.
        /// </summary>
        kMRC_USER_NOTROOMER = 600,
        kMRC_USER_BOXTASK_STATE = 601,
        kMRC_USER_BOXTASK_BOXNOTEXIST = 602,
        kMRC_USER_BOXTASK_TIME = 603,
        kMRC_USER_BOXTASK_STAT = 604,
        kMRC_USER_BOXTASK_GENORDERFAIL = 605,
        kMRC_USER_BOXTASK_JSERVER_TIMEOUT = 606,
        kMRC_USER_BOXTASK_GETCOINFAIL = 607,
        kMRC_USER_BOXTASK_GETCOINF_JSERVERFAIL = 608,
        kMRC_USER_BOXTASK_EXCEED_MAXNUM = 609,
        kMRC_USER_ACT_OBTAINFAIL = 610,
        kMRC_USER_NOT_ANCHOR = 611,
        kMRC_USER_ERR_STATE = 612,
        kMRC_USER_HAS_OBTAIN = 613,
        kMRC_USER_NO_IN_ACT = 614,
        kMRC_USER_OBTAIN_TOO_OFTEN = 615,
        kMRC_USER_USERIVALID = 616,
        kMRC_USER_ALLREADY_MANAGER = 617,
        kMRC_USER_NOT_MANAGER = 618,
        kMRC_USER_MANAGER_NUM_LIMIT = 619,
        kMRC_USER_ALREADY_HAVE_DECORATION = 620,
        kMRC_USER_NOT_HAVE_DECORATION = 621,
        kMRC_DECORATION_NOT_EXIST = 622,
        kMRC_USER_CANCEL = 623,
        kMRC_USER_ROYAL_SYIP_CANNOT_BAN = 624, //守护不能禁言
        kMRC_NO_MATCHROUND = 700,
        kMRC_MATCHROUND_ERROR = 701,
        kMRC_MSG_RESENT = 800,
        kMRC_MSG_NOT_RECEIVE = 801,
        kMRC_MSG_BLACKWORD = 802,
        kMRC_MSG_STG_NUM_LIMIT = 803,
        kMRC_MSG_TOTAL_NUM_LIMIT = 804,
        kMRC_MSG_ON_BLACKLIST = 805,
        kMRC_MSG_SNDR_SIGNON_TIME_LIMIT = 806,
        kMRC_MSG_NOT_BOTH_FOLLOW = 807,
        /// <summary>
        /// This block keeps its own JSON parse and encode codes (906, 907), separate from
        /// kMRC_JSON_PARSE_FAILED at 1503. Which one arrives depends on the area that failed.
        /// </summary>
        kMRC_BSL_EVENT_ALREADY_EXIST = 900,
        kMRC_BSL_EVENT_NOT_EXIST = 901,
        kMRC_BSL_EVENT_OVERTIME = 902,
        kMRC_BSL_CREATE_ID_FAIL = 903,
        kMRC_BSL_AHCHOR_HAS_NOT_AUTH = 904,
        kMRC_BSL_ROOM_IN_EVENT = 905,
        kMRC_BSL_JASON_PARSE_FAIL = 906,
        kMRC_BSL_JASON_ENCODE_FAIL = 907,
        kMRC_BSL_EVENT_STATUS_ERROR = 908,
        kMRC_BSL_EVENT_NOT_FINISH = 909,
        kMRC_BSL_EVENT_TYPE_ERROR = 910,
        kMRC_BSL_FROZEN_FUND_ERROR = 911,
        kMRC_BSL_TRANSFER_FUND_ERROR = 912,
        kMRC_BSL_ROOM_NOT_VALID = 913,
        kMRC_BSL_NOT_ANCHOR_FANS = 914,
        kMRC_BSL_ANCHOR_SELF_LOT = 915,
        kMRC_BSL_NOT_FANS_GROUP = 916,
        kMRC_BSL_LIVE_NOT_ACTIVE = 917,
        kMRC_BSL_NOT_SUBS_AUTH = 918,
        /// <summary>
        /// 1009 to 1011 are balance and balance-query results kept in the activity block, apart
        /// from the payment block's 503.
        /// </summary>
        kMRC_ACT_NO_OPEN = 1000, // 活动未开启
        kMRC_ACT_NO_LOGIN = 1001, // 用户未登录
        kMRC_ACT_NO_PRIZE_TIMES = 1002, // 奖品剩余次数为0
        kMRC_ACT_NO_PRIZES = 1003, // 无剩余奖品
        kMRC_ACT_NO_EXIST = 1004, // 活动不存在
        kMRC_ACT_LIMIT = 1005, // 参与活动达到上限
        kMRC_ACT_BLACK = 1006, // 参与活动用户黑名单
        kMRC_ACT_NO_ACCESS_COUNTRY = 1007, // 国家不被授权参加活动
        kMRC_ACT_END = 1008, // 活动已结束
        kMRC_GOLD_LACK = 1009, //平衡账户不足
        kMRC_DIAMOND_LACK = 1010, // 银豆账户不足
        kMRC_JSERVER_BALANCE_FAIL = 1011, // 余额查询失败
        /// <summary>
        /// Numbering here skips 1101 and 1103. A value of 1101 cast to this enum has no name, and
        /// its ToString gives "1101", not a member name.
        /// </summary>
        kMRC_VOTE_PROHIBIT = 1100, // 直播间已关闭投票
        kMRC_VOTE_ACTIVING = 1102, // 有其他活动正在进行投票
        kMRC_VOTE_NOACTIVING = 1104, // 没有进行中的投票活动
        kMRC_VOTE_AUDIT_ERROR = 1105, // 投票活动没有审核通过
        /// <summary>
        /// 1200 is the only member of its block.
        /// </summary>
        kMRC_SEN_REPEAT_ADD = 1200,//重复添加
        /// <summary>
        /// Anchor level and task results run 1300 to 1308. 1309 through 1320 are unnamed, and the
        /// PK block resumes at 1321.
        /// </summary>
        kMRC_UNEXPECTED_ANCHOR_LEVEL = 1300,//主播等级错误
        kMRC_ANCHOR_NOT_FOUND = 1301,//主播不存在
        kMRC_REDIS_KEY_EXISTS = 1302,
        kMRC_ANCHOR_TASK_ALREADY_COMPLETE = 1303, //任务已完成
        kMRC_ANCHOR_UNEXPECTED_TASK_TYPE = 1304, //无法识别的任务类型
        kMRC_ANCHOR_PARSE_TASK_PARAMS_FAILED = 1305, //解析任务参数失败
        kMRC_ANCHOR_TASK_ADD_EXP = 1306, //增加任务经验
        kMRC_ANCHOR_TASK_DETAIL_MODIFED = 1307, //修改任务信息
        kMRC_ANCHOR_UNEXPECTED_PARAM = 1308, //提供了未知参数
        /// <summary>
        /// PK配置
        /// </summary>
        kMRC_ANCHOR_PK_INVALID_DURATION = 1321, //无效的时长
        /// <summary>
        /// The XML summary just above attaches only to the 1321 member. From 1322 the codes give
        /// the PK phase for each side, with no doc comment of their own.
        /// </summary>
        kMRC_ANCHOR_PK_FROM_ANCHOR_WAIT_ANSWER = 1322, //发起主播等待回答
        kMRC_ANCHOR_PK_FROM_ANCHOR_TO_ANSWER = 1323, //发起主播进入应答环节
        kMRC_ANCHOR_PK_FROM_ANCHOR_PKING = 1324, //发起主播进入pk环节
        kMRC_ANCHOR_PK_FROM_ANCHOR_SHOW_RESULT = 1325, //发起主播进入结果展示环节
        kMRC_ANCHOR_PK_FROM_ANCHOR_FLEE_PUNISH = 1326, //发起主播进入逃跑惩罚环节
        /// <summary>
        /// The receiving side's five phases mirror the initiating side's in the same order, offset
        /// by 5. For example, initiator PKING is 1324 and receiver PKING is 1324 + 5 = 1329.
        /// </summary>
        kMRC_ANCHOR_PK_TO_ANCHOR_WAIT_ANSWER = 1327, //被应答主播等待回答
        kMRC_ANCHOR_PK_TO_ANCHOR_TO_ANSWER = 1328, //被应答主播进入应答环节
        kMRC_ANCHOR_PK_TO_ANCHOR_PKING = 1329, //被应答主播进入pk环节
        kMRC_ANCHOR_PK_TO_ANCHOR_SHOW_RESULT = 1330, //被应答主播进入结果展示环节
        kMRC_ANCHOR_PK_TO_ANCHOR_FLEE_PUNISH = 1331, //被应答主播进入逃跑惩罚环节
        /// <summary>
        /// 1332, 1333 and 1336 share names with PKAnswerResult members 3, 2 and 4, but the numbers
        /// differ. Converting between the two enums therefore needs an explicit mapping, because a
        /// cast would keep the number and land on an unrelated member.
        /// </summary>
        kMRC_ANCHOR_PK_ASK_PK_DAILY_MAX_COUNT = 1332, //达到pk每天邀请最大次数（超出版本暂时无法发起）
        kMRC_ANCHOR_PK_ANSWER_PK_TIMEOUT = 1333, //应答超时
        kMRC_ANCHOR_PK_FROM_ANCHOR_STATE_ERROR = 1334, //发起主播状态错误
        kMRC_ANCHOR_PK_TO_ANCHOR_STATE_ERROR = 1335, //被应答主播状态错误
        kMRC_ANCHOR_PK_NOT_IN_LIVE_INTER = 1336, //不在主播开播时间内
        kMRC_ANCHOR_PK_PK_NOT_FOUND = 1337, //没有找到pk
        kMRC_ANCHOR_PK_PUNISH_CONTENT_SENSITIVE = 1338, //惩罚内容包含敏感词
        kMRC_ANCHOR_PK_NOT_HAVE_ACTIVITY = 1339, //没有PK活动

        /// <summary>
        /// The blind-box lottery block is contiguous from 1400 to 1423, and most of its members
        /// describe consume failures.
        /// </summary>
        kMRC_BOX_LOTTERY_UNEXPECTED_ROUND = 1400, //盲盒竞猜活动轮次错误
        kMRC_BOX_LOTTERY_ROUND_NOT_CLOSE = 1401, //轮次未结束
        kMRC_BOX_LOTTERY_UNEXPECTED_BET_GEMS = 1402, //无法识别的银豆
        kMRC_BOX_LOTTERY_UNEXPECTED_BOX_ID = 1403, //无法识别的盲盒编号
        kMRC_BOX_LOTTERY_CONSUME_BLACK_USER = 1404, //消费灰度非白名单里的用户
        kMRC_BOX_LOTTERY_CONSUME_BAD_PARAM = 1405,  //消费参数异常
        kMRC_BOX_LOTTERY_REPEAT_CONSUME = 1406, //重新消费参数
        kMRC_BOX_LOTTERY_CONSUME_REQUEST_TOO_OFTEN = 1407,
        kMRC_BOX_LOTTERY_CONSUME_BAD_BUSINESSID = 1408, // 无法识别的挑战id
        kMRC_BOX_LOTTERY_INSUFFICIENT_BALANCE = 1409,  // 金额不足不足
        kMRC_BOX_LOTTERY_LACK_OF_BALANCE = 1410, // 礼物流水缺失
        kMRC_BOX_LOTTERY_CONSUME_ERROR = 1411,  // 消费失败
        kMRC_BOX_LOTTERY_CONSUME_INTERNAL_ERROR = 1412, // 消费内部错误
        kMRC_BOX_LOTTERY_CONSUME_IP_ERROR = 1413, // ip错误
        kMRC_BOX_LOTTERY_CONSUME_UDB_TOKEN_ERROR = 1414,  // token失败
        kMRC_BOX_LOTTERY_CHECK_CURRENCY_FAIL = 1415,  // 检查余额失败
        kMRC_BOX_LOTTERY_MQ_CONSUME_ERROR = 1416,  // 发送mq消息失败
        kMRC_BOX_LOTTERY_CONSUME_AMOUNT_ERROR = 1417, // 非法投注金额
        kMRC_BOX_LOTTERY_CONSUME_GIF_ERROR = 1418, // 赠送礼物错误
        kMRC_BOX_LOTTERY_CONSUME_GIF_PRICE_ERROR = 1419, // K服礼物价格不一致导致消费错误
        kMRC_BOX_LOTTERY_CONSUME_GIF_NOT_CONSISTENCY = 1420, // 流水消费结果与金额不一致
        kMRC_BOX_LOTTERY_CONSUME_NO_BETTING = 1421, // 不可投注资格
        kMRC_BOX_LOTTERY_CONSUME_SIGN_ERROR = 1422, // 签名错误
        kMRC_BOX_LOTTERY_NOT_IN_WHITE_LIST = 1423, // 上麦混战流水投注白名单错误

        /// <summary>
        /// The post-recording block has its own signature code (1505), distinct from 1422 in the
        /// lottery block, so signature checks are reported per area.
        /// </summary>
        kMRC_AV_POST_CDN_REQ_FAILED = 1500, // 录像前处理服务器请求失败
        kMRC_AV_POST_UNEXPECTED_PATH = 1501, // 非预期回调路径
        kMRC_AV_POST_UNEXPECTED_TX_VOD_EVENT = 1502, // 无法解析的点播事件
        /// <summary>
        /// Despite its general name, this JSON code sits in the post-recording range at 1503.
        /// </summary>
        kMRC_JSON_PARSE_FAILED = 1503, // 无法解析的JSON
        kMRC_AV_POST_UNEXPECTED_CDN = 1504, // 非预期的推流cdn
        kMRC_AV_POST_SIGN_NOT_MATCH = 1505, // 签名错误
        /// <summary>
        /// Judged by their comments, 1506 and 1513 report progress rather than failure. Code that
        /// treats every non-zero result as an error would misread them.
        /// </summary>
        kMRC_AV_POST_TASK_CALLBACK_HANDLED = 1506, // 回调已处理
        kMRC_AV_POST_TASK_RUN_FAILED = 1507, // 任务简单失败
        kMRC_AV_POST_RSC_NOT_FOUND_IN_CALLBACK = 1508, // 回调处理中未找到所需rsc
        kMRC_AV_POST_CDN_CONFIG_NOT_FOUND = 1509, // 未找到对应的配置
        kMRC_AV_POST_TASK_ID_NOT_FOUND = 1510, // 回调处理中未找到对应task_id
        kMRC_AV_POST_NOT_SUPPORT_YET = 1511, // 尚未支持的录像类型
        kMRC_AV_POST_NEED_COLLECT = 1512, // 需蓝光设备强制上传录像
        kMRC_AV_POST_WAIT_COLLECT = 1513, // 收到设备上传请求，正在定位录像 

        /// <summary>
        /// 宝箱玩法相关
        /// </summary>
        kMRC_BG_NO_BOX = 1600, // 宝箱用尽
        kMRC_BG_USER_AWARDED = 1601, // 已界领取过
        kMRC_BG_AWARD_FAILED = 1602, // 领取失败
        kMRC_BG_NO_AWARD = 1603, // 无可领取宝箱
        kMRC_BG_NOT_AWARDING = 1604,

        /// <summary>
        /// 签到活动
        /// </summary>
        kMRC_CHECKIN_ALREADY_CHECKIN = 1700, // 已经签到
        /// <summary>
        /// Country availability has a separate code in each activity area: 1007, 1703 and 1901.
        /// </summary>
        kMRC_CHECKIN_ACTIVITYID_ERR = 1701, // 错误活动id
        kMRC_CHECKIN_ACTIVITY_NOT_READY = 1702,
        kMRC_CHECKIN_ACTIVITY_NO_COUNTRY = 1703, // 活动在该国家不可用
        
        /// <summary>
        /// 幸运礼物相关
        /// </summary>
        kMRC_LUCKYGIFT_NOT_BEGIN = 1800,//未开始

        /// <summary>
        /// 宝箱任务相关
        /// </summary>
        kMRC_TASKBOX_ACTIVITY_NOT_FOUND = 1900, // 活动不存在
        kMRC_TASKBOX_ACTIVITY_NO_COUNTRY = 1901, // 活动在该国家不可用
        kMRC_TASKBOX_USER_GAME_OVER = 1902, // 用户本场游戏结束
        kMRC_TASKBOX_NO_REWARD_LEFT = 1903, // 没有剩余奖励

        /// <summary>
        /// 上麦了我邀请
        /// </summary>
        kMRC_PICKME_ANCHOR_NOT_AUTH = 2000, // 主播无权限
        kMRC_PICKME_NOT_FOUND = 2001, // 活动不存在
        kMRC_PICKME_STATE_ERROR = 2002, // 活动状态错误
        kMRC_PICKME_TYPE_ERROR = 2003, // 参与类型错误
        kMRC_PICKME_SELF_PART = 2004, // 自己不能参与
        kMRC_PICKME_NOT_QUALIFIED = 2005, // 不满足参与条件
        kMRC_PICKME_AUDIT_ERROR = 2006, // 活动审核失败
        kMRC_PICKME_INTASK_MAXCOUNTS = 2007, // 活动最大次数为1场
        kMRC_PICKME_FROZEN_FUND_ERROR = 2008, // 冻结金额错误
        kMRC_PICKME_NOT_SHARED = 2009, // 分享状态错误

        /// <summary>
        /// 2100 is the only member of its block.
        /// </summary>
        kMRC_BIND_DUPLICATE = 2100, // 不能重复进行外部账户绑定

        /// <summary>
        /// 会议相关
        /// </summary>
        kMRC_MEETING_NOT_SUPPORT_VERSION = 2200, // 版本不支持
        kMRC_MEETING_INVAILD_SESSIONID = 2201, // 无效的互动房间
        kMRC_MEETING_UP_ALREADY = 2202, // 用户已经上麦
        kMRC_MEETING_WAIT_ALREADY = 2203, // 用户已经上麦申请
        kMRC_MEETING_INVITE_INVAILD = 2204, // 邀请已失效
        kMRC_MEETING_INVITE_TIMEOUT = 2205, // 邀请已超时
        kMRC_MEETING_CLOSED = 2206, // 互动已经被关闭
        kMRC_MEETING_NOT_UP = 2207, // 用户未上麦
        kMRC_MEETING_NOT_WAIT = 2208, // 用户无上麦申请
        kMRC_MEETING_ANCHOR_MUTE_ALL = 2209, // 房间全体静音
        kMRC_MEETING_ANCHOR_LOCK_ALL = 2210, // 房间全体锁麦
        kMRC_MEETING_WAIT_REACH_LIMIT = 2211, // 互动房间上麦等待队列已满
        kMRC_MEETING_USER_MUTE_SELF_OR_EXIT = 2212, // 用户静音或离开
    }

    /// <summary>
    /// Function ids mix five- and seven-digit values and are not listed in ascending order. No
    /// member is 0, so an unset id matches nothing.
    /// </summary>
    public enum OMSFunctionID
    {
        kAnchorAllGear = 10004, // 主播每日单项同礼物赠送人数排行
        kAnchorAward = 10006, // 主播礼物总礼物排行
        kAnchorEndLiveTutorial = 10007, // 主播下播教程
        kUserLuckyGift = 10008, // 用户手气礼物
        kAnchorLottery = 10009, // 主播活动管理列表
        kAnchorLiveInProhibitedArea = 10010, // 主播禁麦
        kAnchorMessage = 10012, // 主播活动数据
        kAnchorLiveRecord = 20001, // 主播录屏
        /// <summary>
        /// This shares its description with kUserLuckyGift but has a different number (30001
        /// against 10008), so the two never compare equal.
        /// </summary>
        kUserLuckyGift2 = 30001, // 用户手气礼物
        /// <summary>
        /// 1000702 and 1000801 are seven-digit ids placed among the five-digit ones. Numeric range
        /// checks over this enum would cover them only if the range reaches that high.
        /// </summary>
        kAnchorThirdPartyRepush = 1000702,
        kAnchorThirdPartyRepushWatermark = 10014, // 多平台推流是否开启水印
        /// <summary>
        /// 上麦了我 - 活动是否达到领取红点条件
        /// </summary>
        kAnchorPickMe = 1000801, 
    }

    /// <summary>
    /// ACCEPT is 0, so an unset PKAnswerResult reads as an accepted invitation.
    /// </summary>
    public enum PKAnswerResult
    {
        kPK_ANSWER_RESULT_ACCEPT = 0,
        kPK_ANSWER_RESULT_REJECT = 1,
        kPK_ANSWER_RESULT_TIMEOUT = 2,
        kPK_ANSWER_RESULT_ASK_PK_DAILY_MAX_COUNT = 3,
        kPK_ANSWER_RESULT_NOT_IN_LIVE_INTER = 4
    }

    /// <summary>
    /// FROM and TO follow the same initiator/receiver naming as codes 1322 to 1331. Because
    /// FROM_WON is 0, an unset value reads as an initiator win.
    /// </summary>
    public enum PKOverResult
    {
        kPK_OVER_RESULT_FROM_WON = 0,
        kPK_OVER_RESULT_FROM_LOST = 1,
        kPK_OVER_RESULT_DROWN = 2,
        kPK_OVER_RESULT_FROM_FLEE = 3,
        kPK_OVER_RESULT_TO_FLEE = 4
    }

    /// <summary>
    /// UNKNOWN is 3 rather than 0, so an unset reason reads as NORMAL, not UNKNOWN.
    /// </summary>
    public enum PKShowResultOverReason
    {
        kPK_SHOW_RESULT_OVER_REASON_NORMAL = 0,
        kPK_SHOW_RESULT_OVER_REASON_FROM_FLEE = 1,
        kPK_SHOW_RESULT_OVER_REASON_TO_FLEE = 2,
        kPK_SHOW_RESULT_OVER_REASON_UNKNOWN = 3
    }

    /// <summary>
    /// Three cases, with LE_65 at 0 as the value an unset field takes.
    /// </summary>
    public enum PKSituationType
    {
        kPK_SITUATION_TYPE_LEADER_LE_65 = 0,
        kPK_SITUATION_TYPE_LEADER_GT_65_TO_LEADER = 1,
        kPK_SITUATION_TYPE_LEADER_GT_65_TO_PURSER = 2
    }

    /// <summary>
    /// Pay types start at 1002, so 0 and 1001 have no member and an unset PayType is unnamed.
    /// </summary>
    public enum PayType
    {
        PAY_TYPE_DIAMOND = 1002,
        PAY_TYPE_COIN = 1003,
        PAY_TYPE_CDKEY = 1004,
        PAY_TYPE_GIFT = 1005,
    }

    /// <summary>
    /// Only 0 and 1 are named, with AUTOTYPE as the default.
    /// </summary>
    public enum PlaybackType
    {
        AUTOTYPE = 0,
        MANUALTYPE = 1,
    }

    /// <summary>
    /// Ranks start at 1. Value 4 names the combined daily/monthly revenue list, while 5 and 6 name
    /// each one separately.
    /// </summary>
    public enum RankType
    {
        RANK_TYPE_ROOM = 1, // 房间送礼总金额榜
        RANK_TYPE_AREA_RICH = 2, // 区域富豪榜
        RANK_TYPE_GLOBAL_RICH = 3, // 全球富豪榜
        RANK_TYPE_12_REVENUE = 4, // 收入日榜/月榜
        RANK_TYPE_1_REVENUE = 5, // 收入日榜
        RANK_TYPE_2_REVENUE = 6, // 月榜
        RANK_TYPE_3_REVENUE = 7, // 大前天榜
        RANK_TYPE_4_REVENUE = 8, // 直播动作榜
        RANK_TYPE_RACING_CAR = 9, // 热门飞车榜
    }

    /// <summary>
    /// Task types start at 1, so default(RcrtTaskType) is neither daily nor cumulative.
    /// </summary>
    public enum RcrtTaskType
    {
        /// <summary>
        /// 常规每日任务
        /// </summary>
        EDaily = 1,
        /// <summary>
        /// 常规累计任务
        /// </summary>
        ECumulDay = 2,
    }

    /// <summary>
    /// Channels are numbered 1 to 10, and 0 is unnamed.
    /// </summary>
    public enum ShareChannelType
    {
        E_CHANNEL_WHATSAPP = 1,
        E_CHANNEL_FACEBOOK = 2,
        E_CHANNEL_INSTAGRAM = 3,
        E_CHANNEL_SNAPCHAT = 4,
        E_CHANNEL_MESSENGER = 5,
        E_CHANNEL_DISCORD = 6,
        E_CHANNEL_TWITTER = 7,
        E_CHANNEL_COPYLINK = 8,
        E_CHANNEL_CLICKMORE = 9,
        E_CHANNEL_LINE = 10
    }

    /// <summary>
    /// E_NONE at 0 makes an unset origin read as no origin.
    /// </summary>
    public enum ShareOriginID
    {
        E_NONE = 0,
        E_DAILY_LOTTERY = 1, // 每日抽奖
        E_MATCH_SHARE_LOTTERY = 2, // 赛事活动分享
        E_PICKME_SHARE_TASK = 3, // 上麦了我任务分享
    }

    /// <summary>
    /// Numbered 1 to 4, so default(TimeTypeCode) is unnamed.
    /// </summary>
    public enum TimeTypeCode
    {
        Timelatst1 = 1,
        Timelatst2 = 2,
        Timelatst3 = 3,
        Timelatst4 = 4
    }

    /// <summary>
    /// Bitrate levels run 1 to 5 from original to very low. Values 2 to 5 collide numerically with
    /// VideoTypeCode, so a cast between them keeps the number: HIGHBITRATETYPE (2) becomes k720P.
    /// </summary>
    public enum VideoType
    {
        ORIGINALTYPE = 1,
        HIGHBITRATETYPE = 2,
        MIDBITRATETYPE = 3,
        LOWBITRATETYPE = 4,
        VERYLOWBITRATETYPE = 5,
    }

    /// <summary>
    /// Resolution codes start at 2, so 1 and 0 are unnamed here.
    /// </summary>
    public enum VideoTypeCode
    {
        k720P = 2,
        k480P = 3,
        k360P = 4,
        k240P = 5,
        /// <summary>
        /// 1080P has the highest number (6) but was added after 240P. Ordering by value therefore
        /// does not follow resolution: k720P (2) &lt; k480P (3) &lt; ... &lt; k1080P (6).
        /// </summary>
        k1080P = 6,
    }
}
