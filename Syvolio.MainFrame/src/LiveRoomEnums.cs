namespace Syvolio
{
    // 各种类型的封面列表
    public enum EMsgCategoryType {
        // 手动选封
        kMSG_CATEGORY_HAND = 0,
        // 场景封面选封
        kMSG_CATEGORY_SCENE,
        // 热门封面选封
        kMSG_CATEGORY_HOT,
        // 个人封面选封
        kMSG_CATEGORY_PICKME,
        // 快捷封面选封
        kMSG_CATEGORY_QUICK,
    }
    
    
    // 红包状态定义
    public enum ELuckyGiftType {
        /// <summary>
        /// The members take 0 and 1 by implicit numbering. Inserting a member above ELuckyTreasure
        /// would shift its value.
        /// </summary>
        ENormalTreasure = 0, // 普通宝箱
        ELuckyTreasure, // 锦鲤宝箱
    }
    
    /// <summary>
    /// A default-initialised field of this type reads as client push (0).
    /// </summary>
    public enum EPushUrlType { //推流地址类型
        EPUSH_APP = 0,  //客户端推流
        EPUSH_OBS = 1, //obs推流
    }

    /// <summary>
    /// The members are explicit non-contiguous ids, so a default-initialised field holds 0, which
    /// is none of them.
    /// </summary>
    public enum ELang {
        zh = 1028,
        us = 1033,
        idn = 1057,
    };
    
    /// <summary>
    /// A default-initialised field reads as default mode (0), which sends the message to both the
    /// public screen and the bullet screen.
    /// </summary>
    public enum EMessageShowMode {//公聊消息的展示模式
        kMessageShowModeDefault = 0, //普通模式，都发
        kMessageShowModePubScreenOnly = 1,  //只发公屏 泳道一直发
        kMessageShowModeBulletScreenOnly = 2 //只发弹幕 泳道2 发了就不发
    };

    /// <summary>
    /// HIDE is -1, so it sorts below ALL (0) in any numeric ordering or range check.
    /// </summary>
    public enum EPropChannelType{
        EPROP_CHANNEL_HIDE = -1,//隐藏的常用礼物
        EPROP_CHANNEL_ALL = 0,	//所有的
        EPROP_CHANNEL_ROOM = 1,	//房间
        EPROP_CHANNEL_GAME = 2,//分区
        EPROP_CHANNEL_LANG = 3,//语种
    };

    /// <summary>
    /// Numbering starts at 1. A zero value therefore maps to no play type at all, not to
    /// EPROP_PLAY_NONE.
    /// </summary>
    public enum EPropPlayType{
        EPROP_PLAY_NONE = 1,		//普通
        EPROP_PLAY_BOX = 2,			//宝箱
        EPROP_PLAY_LUCKY = 3,		//锦鲤
        EPROP_PLAY_CHIP = 4,		//碎片礼物
        EPROP_PLAY_ROYAL = 5,		//皇室礼物
        EPROP_PLAY_FORTUNE = 6,		//发财礼物
        EPROP_PLAY_STICKER = 7, //超级表情
    };

    /// <summary>
    /// EPropsListType and EGiftListType both assign 1 to the lucky list, so a raw value of 1 means
    /// the same list in either type.
    /// </summary>
    public enum EPropsListType {
        EPROPS_LIST_LUCKY = 1, //锦鲤礼物
    };
    public enum EGiftListType {
        kGIFT_LIST_LUCKY = 1, //锦鲤礼物
        kGIFT_LIST_FORTUNE = 2, //发财礼物
    };

    /// <summary>
    /// These versions start at 2, so a version number of 0 or 1 has no named member.
    /// </summary>
    public enum EPropsListVersion {
        kPROPS_LIST_VERSION_2 = 2,		//道具界面左右箭头
        kPROPS_LIST_VERSION_3 = 3,		//道具界面显示星财礼物
        kPROPS_LIST_VERSION_4 = 4,	//道具界面返回结果
        kPROPS_LIST_VERSION_5 = 5,	//道具界面返回结果，影响查询，但不需要给前端下发
    };

    /// <summary>
    /// Values 0 to 4 follow implicitly from ROOM = 0. Reordering these lines changes the wire
    /// values.
    /// </summary>
    public enum ESpecPropType {
        ESPEC_PROP_ROOM = 0,	//房间维度的专属礼物
        ESPEC_PROP_COUN_GAME,	//国家＋分区维度的专属礼物
        ESPEC_PROP_COUN,	//国家维度的专属礼物
        ESPEC_PROP_GAME,	//分区维度的专属礼物
        ESPEC_PROP_LANG,	//语言维度的专属礼物
    };

    /// <summary>
    /// This is the only decoration id listed. Other ids cast to unnamed values.
    /// </summary>
    public enum EAvatarDecorationID {
        kAvatarDecorationID_2019NewYear = 1000, //新年年画头像
    };

    /// <summary>
    /// BGSatusType (1 to 4) and EBGStatus (0 to 4) overlap numerically, but each number means a
    /// different thing in each. Convert between them by meaning, never by casting.
    /// </summary>
    public enum BGSatusType {
        BGBegin = 1,        /**< (按时间)活动开始*/
        BGBoxNum = 2,   /**< (是否篝火已点燃)*/
        BGCdEnd = 3,    /**< (按时间)活动倒计时*/
        BGEnd = 4,      /**< (按时间)活动结束*/
    };
    /// <summary>
    /// 0 is the fallback state, so an uninitialised field of this type lands on BGDefualt.
    /// </summary>
    public enum EBGStatus
    {
        BGDefualt = 0,      /**<兜底状态*/
        BGNotBegin = 1,     /**<没开始*/
        BGCountDown = 2,    /**<倒数状态*/
        BGAwarding = 3,     /**<领取状态*/
        BGEventEnd = 4,     /**<活动结束*/
    };
    /// <summary>
    /// Numbering starts at 1, which leaves 0 unnamed.
    /// </summary>
    public enum EBoxAwardType
    {
        BGGoldCoin = 1,          /**<金币*/
        BGDiamond = 2,           /**<钻石*/
        BGCdKey = 3,             /**<大CDKEY*/
        BGGift = 4,              /**<礼物*/
        BGDecoration = 5,        /**<房间装饰*/
        BGAvatarDecoration = 6,  /**<头像装饰*/
        /// <summary>
        /// Members 7 to 10 carry no description. Their meaning comes only from the name.
        /// </summary>
        BGGEM = 7,
        BGPIECE = 8,
        BGBONUS = 9,
        BGLuckyAward = 10,
    };

    /// <summary>
    /// The first four boxes number 1 to 4 implicitly. The explicit 5 on the March box restarts the
    /// chain, so each following member is the previous one plus one, ending at 12 for October. An
    /// entry inserted in the middle shifts every later number.
    /// </summary>
    public enum ETaskBoxNo
    {
        /// <summary>
        /// 欢天喜地迎春节点亮2020任务 宝箱编号
        /// </summary>
        kTASKBOXNO_2020NEWYEAR_LIGHTUP2020 = 1,
    
        /// <summary>
        /// 欢天喜地迎春节日常任务 宝箱编号
        /// </summary>
        kTASKBOXNO_2020NEWYEAR_DAILYTASK,
    
        /// <summary>
        /// 欢天喜地迎春节发红包 宝箱编号
        /// </summary>
        kTASKBOXNO_2020NEWYEAR_REDPACKET,
    
        /// <summary>
        /// 宝箱编号:2020情人节活动
        /// </summary>
        kTASKBOXNO_2020VALENTINE_DAY_BOX,
        
        /// <summary>
        /// 宝箱编号:2020年3月常态活动
        /// </summary>
        kTASKBOXNO_2020_03_BOX = 5,
        
        /// <summary>
        /// 宝箱编号:2020年4月常态活动
        /// </summary>
        kTASKBOXNO_2020_04_BOX,
        
        /// <summary>
        /// 宝箱编号:2020年5月常态活动
        /// </summary>
        kTASKBOXNO_2020_05_BOX,
        
        /// <summary>
        /// 贵族进阶宝箱
        /// </summary>
        kTASKBOXNO_NOBLE_PROMOTION_BOX,
        
        /// <summary>
        /// 宝箱编号:2020年7月常态活动
        /// </summary>
        kTASKBOXNO_2020_07_BOX,
        
        /// <summary>
        /// 宝箱编号:2020年8月常态活动
        /// </summary>
        kTASKBOXNO_2020_08_BOX,
        
        /// <summary>
        /// 宝箱编号:2020年9月常态活动
        /// </summary>
        kTASKBOXNO_2020_09_BOX,
        
        /// <summary>
        /// 宝箱编号:2020年10月常态活动
        /// </summary>
        kTASKBOXNO_2020_10_BOX,

    }
    /// <summary>
    /// A value of 0 is not a scope.
    /// </summary>
    public enum EAuthScope
    {
        /// <summary>
        /// 三方推流
        /// </summary>
        kSCOPE_THIRD_REPUSH = 1
    }

    /// <summary>
    /// Members after DAILY_TASK_LIVE_TIME_SUM number 2, 3 and 4 implicitly, and COUNT is 5. COUNT
    /// equals the number of real task types, so it can size arrays. It must stay last, and must
    /// never be sent as a task type.
    /// </summary>
    public enum AnchorTaskType
    {
        kANCHOR_TASK_TYPE_GAIN_GIFT_GOLD = 0,	// 赚取道具收入
        kANCHOR_TASK_TYPE_DAILY_TASK_LIVE_TIME_SUM = 1,	// 直播时长
        kANCHOR_TASK_TYPE_DAILY_TASK_LIVE_TIME_ONCE,	// 单次开播s时长
        kANCHOR_TASK_TYPE_GAIN_GIFT_GEM,	// 赚取钻石收入
        kANCHOR_TASK_TYPE_DAILY_SHARE_LIVE_ROOM,	// 分享直播间
        kANCHOR_TASK_TYPE_COUNT,	// 全部任务枚举数量，请勿在平台使用
    }

    /// <summary>
    /// Negative values mark compensate-unknown (-1) and over-limit truncation (-100), so a test for
    /// value &gt;= 0 separates the ordinary complete and compensate events from these.
    /// </summary>
    public enum AnchorAddExpEvent
    {
        kANCHOR_ADD_EXP_EVENT_TASK_COMPLETE = 0,		//  完成任务
        kANCHOR_ADD_EXP_EVENT_TASK_COMPENSATE = 1,      // 任务补偿	
        kANCHOR_ADD_EXP_EVENT_COMPENSATE_UNKNOWN = -1,   //  任务补偿-未知
        kANCHOR_ADD_EXP_EVENT_COMPLETE_OVERLIMIT_TRUNCATE = -100,        //完成任务 - 超限截断
    }
    /// <summary>
    /// 主播特权相关
    /// </summary>
    public enum AnchorPrivilegeType
    {
        /// <summary>
        /// 设置/编辑房管
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_ROOM_ADMIN,
        
        /// <summary>
        /// 自定义直播开播封面 
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_LIVE_START_COVER,
        
        /// <summary>
        /// 更多主题页面模板
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_PAGE_TEMPLATE,
        
        /// <summary>
        /// 主播福袋
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_LOTTERY,
        
        /// <summary>
        /// 进入主播专属房
        /// </summary>
        KANCHOR_PRIVILEGE_TYPE_EXCLUSIVE_ROOM,
        
        /// <summary>
        /// 使用粉丝团
        /// </summary>
        KANCHOR_PRIVILEGE_TYPE_FAN_CLUB,
        
        /// <summary>
        /// 主播发起主播问答
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_QUIZ,
        
        /// <summary>
        /// 自定义房间模版URL
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_PERSONALIZED_URL,
        
        /// <summary>
        /// 开启直播回放
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_LIVE_REPLAY,
        
        /// <summary>
        /// 清晰流畅度
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_TRANSCODE,
        
        /// <summary>
        /// [直播回放](4L)开启主播录播剪辑功能
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_CLIP,
        
        /// <summary>
        /// PickMe特权(专属声优(Agent)特权)
        /// </summary>
        kANCHOR_PRIVILEGE_TYPE_PICKME,
    };
    /// <summary>
    /// A default-initialised field reads as a base task (0).
    /// </summary>
    public enum AnchorTaskClass
    {
        kANCHOR_TASK_CLASS_BASE = 0,	// 基础任务
        kANCHOR_TASK_CLASS_OTHER = 1,	// 杂项任务
    }

    /// <summary>
    /// A default-initialised field reads as gold (0).
    /// </summary>
    public enum AnchorTaskCurrency
    {
        kANCHOR_TASK_CURRENCY_GOLD = 0,	// 金币
        kANCHOR_TASK_CURRENCY_GEM = 1,	// 钻石
    }
    /// <summary>
    /// 消息通道
    /// </summary>
    public enum EChannelType
    {
        /// <summary>
        /// Values 1 to 7 are contiguous. 0 is not a channel.
        /// </summary>
        kCHANNEL_TYPE_ROOM = 1,//当前房间消息
        kCHANNEL_TYPE_USER = 2,//个人消息
        kCHANNEL_TYPE_WORLD = 3,//世界消息
        kCHANNEL_TYPE_ANCHOR_GAME = 4, // 主播+分区维度
        kCHANNEL_TYPE_ANCHOR_LANG = 5, // 主播+语言维度
        kCHANNEL_TYPE_ANCHOR_COUN = 6,	// 主播+国家维度
        kCHANNEL_TYPE_ANCHOR_COUN_GAME = 7,	// 主播+国家＋分区
    }

    /// <summary>
    /// Only 0 means success. Every non-zero code is a rejection, and for code 5 the text was still
    /// accepted with its banned words replaced.
    /// </summary>
    public enum EAuditTextCode
    {
        kAuditTextSuccess = 0,      // 成功
        kAuditTextIllClient = 1,    // 请求类型错误
        kAuditTextUrlFailed = 2,    // 链接获取失败
        kAuditTextRepeated = 3,     // 内容重复
        kAuditTextBanGloble = 4,    // 全局违禁
        kAuditTextBanRoom = 5,      // 房间违禁（已自动替换违禁词)
    }

    /// <summary>
    /// The name keeps its spelling as written, because it is matched by that name elsewhere.
    /// </summary>
    public enum ERoomManagerPrivilegete
    {
        kPRIVILEGETE_PICKME_AGENT = 1, // PickMe 专属声优权限
    }

    /// <summary>
    /// Values run 1 to 5 implicitly after ALL = 1, so USER_COUN is 5. Its numbers do not line up
    /// with EChannelType, so do not cast between the two.
    /// </summary>
    public enum ERoomMsgBannerChannelType
    {
        ECHANNEL_TYPE_ALL = 1,
        ECHANNEL_TYPE_LANG,
        ECHANNEL_TYPE_GAME,
        ECHANNEL_TYPE_ROOM,
        ECHANNEL_TYPE_USER_COUN // 主播+国家维度
    }

    //UI发送通知，公屏横幅时推送方式对应的type
    public enum ERoomMsgBannerPushType
    {
        /// <summary>
        /// Values run 1 to 4 implicitly. EPUSH_TYPE_COUNT is 4, one more than the last real type,
        /// so it must stay last.
        /// </summary>
        EPUSH_TYPE_NOW = 1,//立马推送
        EPUSH_TYPE_TIME,//定时投放
        EPUSH_TYPE_TEMPLATE,//条件触发
        EPUSH_TYPE_COUNT
    }

    //UI发送通知，公屏横幅对用的通知内容
    public enum ERoomMsgBannerType
    {
        /// <summary>
        /// These share the values 1 and 3 with ERoomAnimationType for different content: royal
        /// renewal is 2 here but 3 there.
        /// </summary>
        kROOM_BANNER_ROYAL_UPGRADE = 1, // 皇室升级通知
        kROOM_BANNER_ROYAL_RENEWAL = 2, // 皇室续费
    }

    /// <summary>
    /// AnchorTaskBoxStatus and BoxTaskStatusCode hold the same four values 0 to 3 with the same
    /// meanings, so a cast between them keeps the meaning.
    /// </summary>
    public enum AnchorTaskBoxStatus
    {
        E_BOXTASK_STAT_UNFINISH = 0,	// 任务未完成
        E_BOXTASK_STAT_UNAWARD = 1,		// 任务已完成未领奖
        E_BOXTASK_STAT_AWARDED = 2,		// 宝箱已领取
        E_BOXTASK_STAT_ERROR = 3,		// 任务错误
    }

    // 宝箱状态
    public enum BoxTaskStatusCode
    {
        E_BOXTASK_STAT_UNFINISHED = 0,  // 任务未完成
        E_BOXTASK_STAT_UNAWARDED = 1,  // 任务已完成未领奖
        E_BOXTASK_STAT_AWARDED = 2,  // 宝箱已领取
        E_BOXTASK_STAT_ERROR = 3,  // 任务错误
    }

    // 回话类型定义
    public enum ESessionType {
        
        /// <summary>
        ///  固定小助手
        /// </summary>
        EAssit = 1,
        
        /// <summary>
        ///  官方系统通知
        /// </summary>
        ESysNotify,
        
        /// <summary>
        ///  密友会话
        /// </summary>
        ENormalIM,
        
        /// <summary>
        ///  系统消息
        /// </summary>
        EStranger,
    }
    /// <summary>
    /// Numbering starts at 1, so 0 is not a status.
    /// </summary>
    public enum EAssistMsgStatus
    {
        /// <summary>
        ///  已发送
        /// </summary>
        ESent = 1,
        /// <summary>
        ///  未发送
        /// </summary>
        ENoSend,
        /// <summary>
        ///  发送失败
        /// </summary>
        ESendError,
    }

    // 客户端类型定义
    public enum EClientType {
        /// <summary>
        /// Client types step by 100. This leaves room for sub-types inside each hundred, and the
        /// values are unrelated to EMsgTermType.
        /// </summary>
        ClientTypeIos = 100,		//ios
        ClientTypeAndroid = 200,		//安卓
        ClientTypeWinPhone = 300,	//win phone
        ClientTypePc = 400,		//pc
        ClientTypeWeb = 500,		//web
    };

    /// <summary>
    /// Values 1 and 3 to 5 are all jumps. The last three differ only in their target kind, as the
    /// names show.
    /// </summary>
    public enum EActionType
    {
        ENoAct = 0, //无动作
        EJump = 1, //跳转
        ECustomer = 2, //自定义
        EJumpLive = 3,//跳转
        EJumpVideo = 4,//跳转
        EJumpClip = 5,//跳转
    };
    
    /// <summary>
    /// The values skip 5 to 8. ECDN_SRS (10) carries the same vendor comment as ECDN_AZ (4), yet
    /// the two are distinct ids.
    /// </summary>
    public enum ECdnType{
        ECDN_WS = 1,	//网宿
        ECDN_TX = 2,	//腾讯
        ECDN_AL = 3,	//阿里
        ECDN_AZ = 4,	//金山
        ECDN_AG = 9,
        ECDN_SRS = 10,//金山
        ECDN_AMZ=11,    //亚马逊
        ECDN_VPP=12,    //VPaaS
        ECDN_HY = 13,
    };
    /// <summary>
    /// Numbering starts at 1, so 0 is not an end type.
    /// </summary>
    public enum ELiveEndType{
        ELIVEEND_NOMAL	= 1, 	//正常主播关闭
        ELIVEEND_TIMEOUT	= 2,//超时自动关播
        ELIVEEND_KICK	= 3,//管理员强制关播
        ELIVEEND_FORBID	= 4,//运营强制关闭
    };

    /// <summary>
    /// Each value selects a separate config entry. The new sticker config (5) sits alongside the
    /// old one (4) rather than replacing it.
    /// </summary>
    public enum ELiveConfigType{
        ESHOW_PUSH_720P = 0,			//娱乐客户可以支持720P
        EGAME_ANCHOR_LIVE_CONFIG = 1,   //竞技客户端配置
        ESHOW_ANCHOR_LIVE_CONFIG = 2,   //娱乐客户端配置
        ESHOW_SUPER_RESOLUTION = 3,   //娱乐客户端超分开关
        ESHOW_STICKER_CONFIG = 4, // 娱乐客户端要显示大表情的类别
        ESHOW_STICKER_CONFIG_NEW = 5, // 新版本大表情的类别
    };

    /// <summary>
    /// A default-initialised field reads as the country quick gift (0).
    /// </summary>
    public enum EQuickPropType
    {
        EQUICK_PROP_COUN = 0, //国家快捷礼物
        EQUICK_PROP_LANG = 1, //语种快捷礼物
    }
    
    //主播账号冻结解冻原因
    public enum ESysMsgType {
        
        /// <summary>
        /// The explicit value 7 on kGM leaves 6 unused. From kGM on, every member is the previous
        /// one plus one, so a member inserted or removed anywhere below this line renumbers every
        /// later message type.
        /// </summary>
        kChangePswd = 1,//修改密码
        kBindPhone,//绑定手机
        kPlatForbid,//全局禁播(冻结账号)
        kRoomForbid,//房间禁播
        kLiveForbid,//本场封禁
        /// <summary>
        /// Restarts the implicit numbering at 7.
        /// </summary>
        kGM = 7,//运营后台
        kGoldGrant,//金币发放
        kGoldDeduct,//金币扣除
        kDiamondGrant,//钻石发放
        kDiamondDeduct,//钻石扣除
        kGemGrant,//Gem发放
        kGemDeduct,//Gem扣除
        kCommissionChg,//收益变更
        kResetName,//昵称修改
        kResetIcon,//头像修改
        kResetLiveNotice,//开播公告修改
        kResetRoomName,//房间名修改
        kGemToCommission,   // 钻石提取收益
        kCoAnchorCommissionChg,//连麦主播收益发放	
        kCoCommissionChg,	//联播主播收益发放
        kDota2Award,		//赛事DOTA2排行
        kAddRoomAdmin,      //设置房管
        kRemoveRoomAdmin,   //取消房管
        kLotteryGoldDeduct,		//福袋金币扣除
        kLotteryDiamondDeduct,	//福袋钻石扣除
        kLotteryGift,			//福袋道具发放
        kLotteryDiamondRest,	//福袋钻石返还
        kLotteryGainGold,		//获得金币福袋
        kLotteryGainDiamond,	//获得钻石福袋
        kLotteryGainGift,		//获得道具福袋
        kQuizSuccess,			//发起直播问答答题成功系统消息
        kQuizFail,				//发起直播问答失败系统消息
        kCDKEY,					//CDKEY头饰发放
        kPhoneCard,				//手机话费发放
        kGoogleCard,			//谷歌地点发放
        kAppStoreCard,			//appStore礼品卡发放
        kLotteryCard,			//CDKEY发送后幸运用户未领取到福袋压包
        kLotteryEntity,			//实物礼品发送后幸运用户未领取到福袋压包
        kInvitePrize,			//邀请人获得以哥邦币发放
        kFriendActive1,			//阶段1好友奖励
        kFriendActive2,			//阶段2好友奖励
        kBeUserPrize,			//用户达到总计充值额度领取奖励
        kSupportPrize,			//达到充值额度领取助力奖励
        kFinishActive,			//完成活动获得奖励
        kSuperLottery,			//大福袋发放
        kBoxCDKey,				//宝箱CDkey
        kPoint2Diamond,			//积分兑换钻石
        kPoint2Charge,			//积分兑换话费或者Cdkey
        kAwardCDKEY,			//奖励CDKEY
        kAwardPhoneCard,		//奖励手机充值话费
        kAwardGoogleCard,		//奖励谷歌地点
        kAwardAppStoreCard,     //奖励青果卡
        kAwardEntiry,			//奖励实物
        kPenalty1,				//处罚系统模版1
        kPenalty2,				//处罚系统模版2
        kPenalty3,				//处罚系统模版3
        kCharge,				//钻石充值到账系统消息
        kCommissionChgFinish,   //收益发放完成通知
        kBindPayoneer,          //绑定
        kWithdrawReq1,          //收益提现到账
        kWithdrawReq2,          //收益提现打款Payoneer
        kBrokenLive,            //关播异常扣除钻石
        kAnchorInvite1,         //主播邀请主播阶段1
        kAnchorInvite2,         //主播邀请主播阶段2
        kAnchorActive,          //主播活动激活活动
        kUnbindPayoneer,        //解绑
        kJoinInvitation,        //参与邀请
        kRefundDeduct,          //退款扣除金币
        kFirstChargeReward,     //新充值权限发放
        kAnchorLevelUp,         //主播升级
        kResetFansBadge,        //粉丝牌修改
        kFirstBeFan,            //成为粉丝
        kBoxGiftCdKye,          //宝箱CDKey发放
        kLiveLangChg,           //开播语言变更
        kRoomTypeChg,           //房型变更
        kDelFansFace,           //粉丝头像审核不通过
        kAnchorLevelUpWithPrivilege,//主播等级提升,有权限提醒
        kFansCohesionReduce,    //粉丝牌亲密度值减少
        kFansCohesionTo0,    //粉丝牌亲密度变为0
        kVideoApproved,    //视频审核通过
        kVideoAuditFailed,    //视频审核失败
        kFansCohesionReduceDesc,    //さんさ亲密度す减少(日语)
        kVideoFeedback1,            //视频反馈及建议1
        kVideoFeedback2,            //视频反馈及建议2
        kBRRank,                   //平台排行榜前5名
        kResourceRank,             //封面/头像排行榜前5名
        kResourceConfComplete,     //审核时间确定
        kReportBan,          //举报(违规案例)或积极处理谢谢(无违规案例)
        kGoldCharge,
        kOperationGemToCommission,// 运营提取一部分钻石主播获得收益
        kCommissionExchangeRatioUp,// 汇率上调
        kGuildSign, //完成签约
        kGuildCancel, //1个月届满主播收到取消契约消息
        kRoomLifBan,    //房间生涯禁播
        kGuildRenewal,
        kHungUpPunish,       //挂播违规通知
        kQuizGetFansLevel,  //獲得限定粉絲牌系統通知  直播問答獲勝
        kQuizFansLevelUp,   //限定粉絲牌提升系統通知  粉絲團活動獲勝
        kQuizFansCohesionUp,    // 粉絲牌親密度提升系統通知 直播問答獲勝
        kLotteryGainGameId,    //主播投放游戏ID
        kLiveTimeLv1Lack,     //主播直播时长排行榜5星级 时长不足
        kLiveTimeLv1,         //主播直播时长排行榜5星级 时长满足
        kLiveTimeLv2Lack,     //主播直播时长排行榜4星级 时长不足       
        kLiveTimeLv2,         //主播直播时长排行榜4星级 时长满足      
        kLiveTimeLv3Lack,     //主播直播时长排行榜3星级 时长不足    
        kLiveTimeLv3,         //主播直播时长排行榜3星级 时长满足      
        kLiveTimeLv4Lack,     //主播直播时长排行榜2星级 时长不足      
        kLiveTimeLv4,         //主播直播时长排行榜2星级 时长满足     
        kLiveTimeLv5Lack,     //主播直播时长排行榜1星级 时长不足    
        kLiveTimeLv5,         //主播直播时长排行榜1星级 时长满足      
        kAttendeeLv1,         //粉丝等级排行榜5星级       
        kAttendeeLv2,         //粉丝等级排行榜4星级       
        kFansCardExpire,      //粉丝牌到期
        kSubPaySuccess,        //单次订阅付款成功
        kAutoSubSuccess,       //自动订阅 开通成功
        kSubRefundSuccess,     //单次订阅付款成功退款
        kResetCover,           //直播封面被修改通知
        kGemProfitChg,         //Gem收益被修改通知
        kPaidSubService,       //付费订阅服务
        kVipUp,                //SVIP有效期中途升级
        kVipCancel,             //SVIP解约取消
        kPickMeGainDiamond,    // 	PickMe规则：获得钻石
        kPickMeGainCustom,     // PickMe规则：获得可兑换商品
        kPickMeReturnDiamond,  //PickMe规则：未抽到退还钻石
        kPickMeWinningInfo,    //PickMe规则：用户中奖信息系统消息通知
        kPickMeFansTicket,     //PickMe规则: 抽中粉丝牌入场券获得
        kPickMeSubPrivilege,   //PickMe规则：抽中粉丝订阅特权入场券获得
        kCancelRoyal,          //SVIP似乎点击了解除发起方
        kPickMeGainCDKEY,      //PickMe规则：抽中CDKEY大奖获得
        kRoyalDiamondExpire,    //皇室在续费周期无法缔结,退款的钻石被冻结将于30天后返还你的账号,请及时登录官方运营后台官网查询你的钻石返还情况
        kSubscribeNewFans,      //抽中订阅粉丝牌试用卡系统消息
        kSubscribeOldFans,      //抽中订阅粉丝牌升级系统消息
        kFansIconApproved,    //粉丝牌头像审核通过
        kFansIconAuditFailed,    //粉丝牌头像审核失败
        /// <summary>
        /// This is the last member, so new message types go after it to keep the earlier values
        /// stable.
        /// </summary>
        kKnightTryOutExpire, //契约骑士试用有效期即将到期
    };

    public enum AVPostMediaRscType
    {
        kAVPOST_MEDIA_RSC_VIDEO = 0,
        kAVPOST_MEDIA_RSC_PHOTO = 1,
    }

    public enum BussBoxItemType
    {
        BUSS_BOXITEMTYPE_NORMAL = 0,
        BUSS_BOXITEMTYPE_SERIAL = 1,
        BUSS_BOXITEMTYPE_PACKAGE = 2,
        BUSS_BOXITEMTYPE_DIAMOND = 3,
        BUSS_BOXITEMTYPE_LUCKYGIFT = 4,
        BUSS_BOXITEMTYPE_PIECE = 5,
    }

    /// <summary>
    /// Ids are sparse (0 to 2, then 1002 onward), and 0 means no business.
    /// </summary>
    public enum BussBusinessId
    {
        BUSS_BUSINESSID_NONE = 0,
        BUSS_BUSINESSID_IPHONEX = 1,
        BUSS_BUSINESSID_POINTCARD = 2,
        BUSS_BUSINESSID_DIAMOND = 1002,
        BUSS_BUSINESSID_GOLD_COIN = 1003,
        BUSS_BUSINESSID_GEM = 1004,
        BUSS_BUSINESSID_PIECE = 1017,
        BUSS_BUSINESSID_GIFT = 1018,
        BUSS_BUSINESSID_BONUS = 1041,
    }

    public enum ECampType
    {
        kCampTypeNeutral = 0,
        kCampTypeBlue = 1,
        kCampTypeRed = 2,
    }

    public enum EConsumeSource
    {
        kCONSUME_SOURCE_USER = 1,
        kCONSUME_SOURCE_SYSTEM = 2,
    }

    public enum EDecorationAppType
    {
        /// <summary>
        /// App types mostly step by 1000, but from 25000 they step by 1. A new type after 25026
        /// continues at 25027 rather than at 26000.
        /// </summary>
        kDecorationAppTypeCamp = 0,
        kDecorationAppTypeRoomMgr = 10000,
        kDecorationAppTypeGlobalRich = 11000,
        kDecorationAppTypeAreaRich = 12000,
        kDecorationAppTypePKKing = 13000,
        kDecorationAppTypePKStar = 14000,
        kDecorationAppTypeFirstCharge = 15000,
        kDecorationAppTypeFans = 16000,
        kDecorationAppTypeLuckyKoiKing = 17000,
        kDecorationAppTypeLuckyKoiTop = 18000,
        kDecorationAppTypePKGuardian = 19000,
        kDecorationAppTypeSuperNewUser = 20000,
        kDecorationAppTypeSuperNewAnchor = 21000,
        kDecorationAppTypeLuckyGiftWinner = 22000,
        kDecorationAppTypeLuckyGiftGod = 23000,
        kDecorationAppTypeHalloween = 24000,
        kDecorationAppTypeAseanCup = 25000,
        kDecorationAppTypeNewYearDaily = 25001,
        kDecorationAppType201912RevenueRich = 25002,
        kDecorationAppType201912RevenueAnchor = 25003,
        kDecorationAppType201911RevenueRich = 25004,
        kDecorationAppType201911RevenueAnchor = 25005,
        kDecorationAppType202001RevenueRich = 25006,
        kDecorationAppType202002RevenueRich = 25007,
        kDecorationAppType202003RevenueRich = 25008,
        kDecorationAppType202004RevenueRich = 25009,
        kDecorationAppType202005RevenueRich = 25010,
        kDecorationAppType202006RevenueRich = 25011,
        kDecorationAppType202007RevenueRich = 25012,
        kDecorationAppType202008RevenueRich = 25013,
        kDecorationAppType202009RevenueRich = 25014,
        /// <summary>
        /// The name keeps its extra zero as written. Its value 25015 follows 25014 in sequence.
        /// </summary>
        kDecorationAppType2020010RevenueRich = 25015,
        kDecorationAppTypeSubscribeVIP = 25016,
        kDecorationAppTypeRacingCar = 25017,
        kDecorationAppTypeNobleVIP = 25018,
        kDecorationAppTypeNobleVIPWarm = 25019,
        kDecorationAppTypeYomeRich = 25020,
        kDecorationAppTypeLuckyBox = 25021,
        kDecorationAppType7DiamondBack = 25022,
        kDecorationAppType300kRecharge = 25023,
        kDecorationAppTypeFanFestival = 25024,
        kDecorationAppTypeBigR = 25025,
        kDecorationAppType202009IDFamily = 25026,
    }

    public enum EDecorationViewType
    {
        kDecorationViewTypeCustomized = 0,
        kDecorationViewTypeText = 1,
        kDecorationViewTypeIcon = 2,
    }

    /// <summary>
    /// ENET_UNKNOWN is 127, well apart from the contiguous 0 to 5, so it stays clear of any added
    /// network kinds.
    /// </summary>
    public enum EMediaNetType
    {
        ENET_WIFI = 0,
        ENET_MOB = 1,
        ENET_DISCONNECT = 2,
        ENET_2G = 3,
        ENET_3G = 4,
        ENET_4G = 5,
        ENET_UNKNOWN = 127,
    }

    public enum EMsgDataType
    {
        EMSGDATATYPE_COMM = 0,
    }

    public enum EMsgExtraStyle
    {
        kEXTRA_STYLE_NONE = 0,
        kEXTRA_STYLE_PICKME_NORMAL = 1,
        kEXTRA_STYLE_PICKME_SPECIAL = 2,
    }

    public enum EMsgFlagType
    {
        EMSGFLAGTYPE_NOTIFY = 1,
    }

    /// <summary>
    /// 0 is unknown, and values 1 to 10 are contiguous.
    /// </summary>
    public enum EMsgTermType
    {
        MSGTERM_UNKNOW = 0,
        MSGTERM_PC = 1,
        MSGTERM_PC_UWP = 2,
        MSGTERM_WEB_FLASH = 3,
        MSGTERM_WEB_EXTERNAL = 4,
        MSGTERM_WEB_H5 = 5,
        MSGTERM_MOB_IPHONE = 6,
        MSGTERM_MOB_IPAD = 7,
        MSGTERM_MOB_ADR = 8,
        MSGTERM_MOB_ADRPAD = 9,
        MSGTERM_MOB_ADRTV = 10,
    }

    public enum EPopupStyle
    {
        EPopupStyleNone = 0,
        EPopupStyleCampBlue = 1,
        EPopupStyleCampRed = 2,
    }

    /// <summary>
    /// These share values 1 to 3 and their meanings with the first three EChannelType members.
    /// </summary>
    public enum ERoomAnimationChannelType
    {
        EANIM_CHANNEL_TYPE_ROOM = 1,
        EANIM_CHANNEL_TYPE_USER = 2,
        EANIM_CHANNEL_TYPE_WORLD = 3,
    }

    public enum ERoomAnimationType
    {
        EANIM_TYPE_ROYAL_UPGRADE = 1,
        EANIM_TYPE_SUBSCRIBE = 2,
        EANIM_TYPE_ROYAL_RENEWAL = 3,
        EANIM_TYPE_ACTIVITY_BOMB = 4,
    }

    public enum EStickerAttribute
    {
        kCommon = 1,
        kArgs = 2,
    }

    public enum EStickerCategory
    {
        kText = 1,
        kImage = 2,
    }

    public enum EStickerType
    {
        kSticker = 1,
        kSpecialEffect = 2,
        kGestureMagic = 3,
    }
}
