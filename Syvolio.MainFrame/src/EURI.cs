namespace Syvolio
{
    /// <summary>
    /// 业务的URI枚举
    /// </summary>
    public enum EURI
    {
        /// <summary>
        /// 测试用
        /// </summary>
        EUriHelloString = 8000,
        /// <summary>
        /// 开启直播 //通知附近的人游戏域名
        /// </summary>
        EUriStreamNew = 8001,
        /// <summary>
        /// 停止直播 //通知游戏域名关闭
        /// </summary>
        EUriStreamStop = 8002,
        /// <summary>
        /// 房间人数变化
        /// </summary>
        EUriRoomAttendeeChange = 8003,
        /// <summary>
        ///房间人数变化通知(加强版)
        /// </summary>
        EUriRoomAttendeeChangeForUid = 8004,
        /// <summary>
        /// 直播结束
        /// </summary>
        EUriLiveOver = 8005,
        /// <summary>
        /// 开播公告
        /// </summary>
        EUriLiveBeginNotice = 8006,
        /// <summary>
        /// 下播公告
        /// </summary>
        EUriLiveEndNotice = 8007,
        /// <summary>
        ///  禁言通知
        /// </summary>
        EUriNoticeBan = 8100,
        /// <summary>
        ///  踢出房间通知
        /// </summary>
        EUriNoticeBeKick = 8101,
        /// <summary>
        ///  发送消息通知
        /// </summary>
        EUriMessageNotice = 1400,
        /// <summary>
        ///  小票据发送消息通知
        /// </summary>
        EUriJServerPacket = 1401,
        /// <summary>
        ///  贴图点赞通知
        /// </summary>
        EUriFavorLive = 1402,
        /// <summary>
        ///  房间通栏消息通知
        /// </summary>
        EUriRoomMessageBanner = 1403,
        /// <summary>
        ///  转发房间通知
        /// </summary>
        EUriShareRoom = 1404,
        /// <summary>
        ///  系统消息通知
        /// </summary>
        EUriSystemMessage = 1405,
        /// <summary>
        ///  点赞数量变更通知
        /// </summary>
        EUriFavorResChg = 1406,
        /// <summary>
        ///房间动画广播通知
        /// </summary>
        EUriRoomAnimation = 1407,
        /// <summary>
        /// 动画push服务全部走这个uri
        /// </summary>
        EUriNewRoomAnimation = 1408,
        /// <summary>
        /// 快捷聊天
        /// </summary>
        EUriQuickChat = 1409,
        /// <summary>
        /// VIPbar权益排行榜变化通知
        /// </summary>
        EUriVipBarListChgNotice = 1410,
        /// <summary>
        ///  三方消息通知
        /// </summary>
        EUriThirdMessageNotice = 1411,
        /// <summary>
        ///  跑马灯通知
        /// </summary>
        EUriMarqueeNotice = 1412,
        /// <summary>
        /// 用户禁言房间
        /// </summary>
        EUriUserForbitMessage = 1500,
        /// <summary>
        /// 永久禁言房间
        /// </summary>
        EUriUserLifBanMessage = 1501,
        /// <summary>
        /// 活动期重置个人宝箱
        /// </summary>
        EUriUserBoxReset = 1510,
        /// <summary>
        /// 房管设置通知
        /// </summary>
        EUriUserSetRoomManager = 1511,
        /// <summary>
        /// 下发特权信息
        /// </summary>
        EUriUserSpecialBox = 1512,
        /// <summary>
        /// 进入房间通知
        /// </summary>
        EUriUserEnterRoom = 1513,
        /// <summary>
        /// 主播踢出观众
        /// </summary>
        EUriAnchorKickUser = 1514,
        /// <summary>
        /// 粉丝团等级调整
        /// </summary>
        EUriFansLevelUp = 1515,
        /// <summary>
        /// 用户酷币不足进入直播间通知房间
        /// </summary>
        EUriNewUserEnterRoom = 1516,
        /// <summary>
        /// 炮轰VIP升级通知
        /// </summary>
        EUriVIPLevelChange = 1517,
        /// <summary>
        /// 用户无靓号召榜 通知房间
        /// </summary>
        EUriNoRankEnterRoom = 1518,
        /// <summary>
        /// 比赛轮次变化通知
        /// </summary>
        EUriMatchRoundChange = 1600,
        /// <summary>
        /// PK阶段变化通知
        /// </summary>
        EUriCampStatChange = 1601,
        /// <summary>
        /// 用户支持阵营通知
        /// </summary>
        EUriSetUserCampSupport = 1602,
        /// <summary>
        /// 消息已读通知
        /// </summary>
        EMsgMarkReadNotify = 1700,
        /// <summary>
        /// 会话最新消息通知
        /// </summary>
        EMsgSessionNew = 1701,
        /// <summary>
        /// 小黑板会话最新消息通知
        /// </summary>
        EIMMsgSessionNew = 1702,
        /// <summary>
        ///  每周宝箱抽奖开始通知
        /// </summary>
        EUriBSLotteryStart = 1800,
        /// <summary>
        ///  每周宝箱抽奖人气通知
        /// </summary>
        EUriBSLotteryPopularity = 1801,
        /// <summary>
        ///  每周宝箱抽奖结束通知
        /// </summary>
        EUriBSLotteryEnd = 1802,
        /// <summary>
        ///  全量抽奖详情通知
        /// </summary>
        EUriBSLotteryDetail = 1803,
        /// <summary>
        ///  宝箱抽奖结果通知
        /// </summary>
        EUriBSLotteryWinner = 1804,
        /// <summary>
        ///  宝箱抽奖push统一魔方人气返回
        /// </summary>
        EUriMulLotBoardcast = 1805,
        /// <summary>
        /// 每周宝箱抽奖开始通知 ，新箱子配置， 走 shushu
        /// </summary>
        EUriBSLotteryStartNew = 1806,
        /// <summary>
        /// // 每周宝箱抽奖人气通知,  新箱子配置， 走 shushu
        /// </summary>
        EUriBSLotteryPopularityNew = 1807,
        /// <summary>
        /// // 每周宝箱抽奖结束通知， 新箱子配置，走shushu
        /// </summary>
        EUriBSLotteryEndNew = 1808,
        /// <summary>
        /// 宝箱抽奖结果通知,  走shushu
        /// </summary>
        EUriBSLotteryWinnerNew = 1809,
        /// <summary>
        /// 每周宝箱抽奖开始通知V2 ， 走 shushu
        /// </summary>
        EUriBSLotteryStartV2 = 1810,
        /// <summary>
        /// // 每周宝箱抽奖人气通知V2, 走 shushu
        /// </summary>
        EUriBSLotteryPopularityV2 = 1811,
        /// <summary>
        /// // 每周宝箱抽奖结束通知V2， 走shushu
        /// </summary>
        EUriBSLotteryEndV2 = 1812,
        /// <summary>
        /// 宝箱抽奖结果通知V2,  走shushu
        /// </summary>
        EUriBSLotteryWinnerV2 = 1813,
        /// <summary>
        /// 每周宝箱抽奖开始通知V3 ， 走 shushu
        /// </summary>
        EUriBSLotteryStartV3 = 1814,
        /// <summary>
        /// // 每周宝箱抽奖人气通知V3, 走 shushu
        /// </summary>
        EUriBSLotteryPopularityV3 = 1815,
        /// <summary>
        /// // 每周宝箱抽奖结束通知V3， 走shushu
        /// </summary>
        EUriBSLotteryEndV3 = 1816,
        /// <summary>
        /// 宝箱抽奖结果通知V3,  走shushu
        /// </summary>
        EUriBSLotteryWinnerV3 = 1817,
        /// <summary>
        ///  MC活动状态变化
        /// </summary>
        EUriNoticeRoomMcEvent = 2001,
        /// <summary>
        ///  MC入房申请
        /// </summary>//观众端
        EUriNoticeMcRequest = 2002,
        /// <summary>
        ///  主播处理请求响应
        /// </summary>//观众端
        EUriNoticeMcResponse = 2003,
        /// <summary>
        ///  请求超时通知
        /// </summary>//观众端
        EUriNoticeMcReqTimeout = 2004,
        /// <summary>
        ///  房间配置变更通知
        /// </summary>//观众端
        EUriNoticeRoomConfigChange = 2005,
        /// <summary>
        ///  通知MC上麦
        /// </summary>//主播端
        EUriNoticeWaitUserUpMc = 2006,
        /// <summary>
        ///  将麦上用户踢下去
        /// </summary>//主播端
        EUriNoticeWaitUserLeave = 2007,
        /// <summary>
        ///  观众进出房间，主播收到通知
        /// </summary>//主播端
        EUriNoticeUserEvent = 2008,
        /// <summary>
        /// This member and the meeting invite pair further down have no summary of their own. Their
        /// meaning comes only from their names.
        /// </summary>
        EUriAudienceChangeEvent = 2009,
        /// <summary>
        /// 取消邀请
        /// </summary>
        EUriNoticeCancelInv = 2010,
        /// <summary>
        /// 被主播邀请上麦
        /// </summary>
        EUriNoticePresenterBeInvite = 2011,
        /// <summary>
        /// 主播处理邀请意见
        /// </summary>
        EUriNoticePresenterInviteResult = 2012,
        /// <summary>
        /// 主播和MC连麦状态变化通知
        /// </summary>
        EUriNoticePresenterLinkChange = 2013,
        /// <summary>
        /// MC取消主播的邀请
        /// </summary>
        EUriNoticePresenterCancelInvite = 2014,
        /// <summary>
        /// MC连麦 网络质量
        /// </summary>
        EUriNoticePresenterLinkNetworkQua = 2015,
        /// <summary>
        /// 用户上下MC位
        /// </summary>
        EUriNoticeShowMicBoxChange = 2016,
        /// <summary>
        /// 座位变更通知
        /// </summary>
        EUriMeetingSeatChange = 2100,
        /// <summary>
        /// 2101 and 2102 follow directly after the seat change at 2100 in the 21xx block, and 9000
        /// starts the next block. New meeting codes should stay below 9000 so they do not overlap
        /// the gift broadcast range.
        /// </summary>
        EUriMeetingInvite = 2101,
        EUriMeetingInviteResponse = 2102,
        /// <summary>
        /// 单房间广播
        /// </summary>
        EUriGiftRoomBroadCastNotice = 9000,
        /// <summary>
        /// 全频道广播
        /// </summary>
        EUriGiftEffectBroadCastNotice = 9001,
        /// <summary>
        /// 单房间弹幕广播
        /// </summary>
        EUriGiftRoomMgsBroadCastNotice = 9002,
        /// <summary>
        /// 推送direct通知客户端
        /// </summary>
        EUriVoteRoomBroadCastNotice = 9600,
        /// <summary>
        /// 推送direct通知客户端_活动开始
        /// </summary>
        EUriVoteRoomBroadCastNoticeStart = 9601,
        /// <summary>
        /// 推送direct通知客户端_活动结束
        /// </summary>
        EUriVoteRoomBroadCastNoticeFinshed = 9602,
        /// <summary>
        /// 备战团升级通知
        /// </summary>
        EUriAnchorLevelUp = 9701,
        /// <summary>
        /// 主播升级通知
        /// </summary>
        EUriAnchorLevelUpToAnchor = 9702,
        /// <summary>
        /// 主播信息通知
        /// </summary>
        EUriAnchorPanelInfo = 9703,
        /// <summary>
        /// PK询问
        /// </summary>
        EUriAnchorPKNotifyAskPK = 9731,
        /// <summary>
        /// PK回复
        /// </summary>
        EUriAnchorPKNotifyAnswerPK = 9732,
        /// <summary>
        /// PK礼物
        /// </summary>
        EUriAnchorPKNotifySyncGifts = 9733,
        /// <summary>
        /// PK助力榜
        /// </summary>
        EUriAnchorPKNotifySyncTop3 = 9734,
        /// <summary>
        /// PK开始
        /// </summary>
        EUriAnchorPKNotifyPKStart = 9735,
        /// <summary>
        /// PK倒计时30秒
        /// </summary>
        EUriAnchorPKNotifyPKOverCountDown = 9736,
        /// <summary>
        /// PK结果
        /// </summary>
        EUriAnchorPKNotifyPKOver = 9737,
        /// <summary>
        /// PK结果展示完毕
        /// </summary>
        EUriAnchorPKNotifyPKShowResultOver = 9738,
        /// <summary>
        /// PK取消
        /// </summary>
        EUriAnchorPKNotifyCancelPK = 9739,
        /// <summary>
        /// PK中途加入
        /// </summary>
        EUriAnchorPKNotifyPKSituation = 9740,
        /// <summary>
        /// 推送违规告警禁推流
        /// </summary>
        EUriVideoPlayBlackNotify = 9800,
        /// <summary>
        /// 推送违规告警禁播
        /// </summary>
        EUriVideoPlayBlackNotify2 = 9801,
        /// <summary>
        /// 推送开奖/流局通知
        /// </summary>
        EUriBGStatusNotice = 9900,
        /// <summary>
        /// 推送开奖/流局通知
        /// </summary>
        EUriBGWinnerNotice = 9901,
        /// <summary>
        /// 推送签到宝箱进度
        /// </summary>
        EUriCheckinNotice = 10000,
        /// <summary>
        /// 推送直播间幸运游戏公告
        /// </summary>
        EUriLuckyGiftNotice = 10100,
        /// <summary>
        /// 领取心动值奖励通知直播间
        /// </summary>
        EUriLuckyGiftRewardRoom = 10101,
        /// <summary>
        /// 推送直播间幸运游戏公告
        /// </summary>
        EUriLuckyAwardNotice = 10102,
        /// <summary>
        /// 推送幸运魔盒超级分数变化
        /// </summary>
        EUriLuckyGiftSuperScoreChangeNotice = 10103,
        /// <summary>
        /// 推送幸运魔盒碎片宝箱奖励
        /// </summary>
        EUriLuckyGiftPieceAwardNotice = 10104,
        /// <summary>
        /// 推送joker url
        /// </summary>
        EUriLuckyGiftPrizeRecordListNotice = 10105,
        /// <summary>
        /// 抽到大奖推送任务箱子
        /// </summary>
        EUriTaskBoxOpening = 10200,
        /// <summary>
        /// 强制退出登录
        /// </summary>
        EUriForceUserLogout = 10300,
        /// <summary>
        /// 试试点我开始
        /// </summary>
        EUriPickMeStart = 10400,
        /// <summary>
        /// 试试点我结束
        /// </summary>
        EUriPickMeEnd = 10401,
        /// <summary>
        /// 试试点我实时结果通告
        /// </summary>
        EUriPickMeDetails = 10402,
        /// <summary>
        /// 试试点我最终结果通告
        /// </summary>
        EUriPickMeWinners = 10403,
        /// <summary>
        /// 三方平台token失效通知
        /// </summary>
        EUriThirdPartyTokenAuthFailed = 10500,
        /// <summary>
        /// 多平台开关变化通知
        /// </summary>
        EUriThirdPartyRepushSwitchChange = 10501,
        /// <summary>
        /// 上下线通知
        /// </summary>
        EUriItemTallyNotice = 10600,
        /// <summary>
        /// 推送酷币充值提示礼物
        /// </summary>
        EUriFirstPayGuideSGift = 20001,
        /// <summary>
        /// 金币收益推送
        /// </summary>
        EUriRevenuePanelBean = 20002,
        /// <summary>
        /// 活动rn页面刷新
        /// </summary>
        EUriActivityTaskBean = 20003,
        /// <summary>
        /// 活动直接跳转
        /// </summary>
        EUriActivityCommonPanel = 20004,
        /// <summary>
        /// 收入榜
        /// </summary>
        EUriRoomRankChange = 20005,
        /// <summary>
        /// 升榜时
        /// </summary>
        EUriRoomRankUp = 20006,
        /// <summary>
        /// 收入日榜
        /// </summary>
        EUriRoomFansRankChange = 20007,
        /// <summary>
        /// 收入榜
        /// </summary>
        EUriRoomGiftsChange = 20008,
        /// <summary>
        /// 升榜时
        /// </summary>
        EUriResRankUp = 20009,
        /// <summary>
        /// 客户端日志变更
        /// </summary>
        EUriLogCollect = 20010,
        /// <summary>
        /// 猜大小水位变更通知
        /// </summary>
        EUriGambleRadioChange = 40000,
        /// <summary>
        /// 竞猜水位变更通知
        /// </summary>
        EUriGuessRadioChange = 40001,
        /// <summary>
        /// 猜大小item变更通知
        /// </summary>
        EUriGambleItemChange = 40002,
        /// <summary>
        /// 竞猜productID变更通知
        /// </summary>
        EUriGuessPannel = 40003,
        /// <summary>
        /// 猜大小productID变更通知
        /// </summary>
        EUriGamblePannel = 40004,
        /// <summary>
        /// 小游戏庄家通知
        /// </summary>
        EUriGambleBankerChange = 40005,
        /// <summary>
        /// 猜大小开始变更通知
        /// </summary>
        EUriGambleStatusChange = 40006,
        /// <summary>
        /// 竞猜开始变更通知
        /// </summary>
        EUriGuessStatusChange = 40007,
        /// <summary>
        /// 猜大小结束变更通知
        /// </summary>
        EUriGambleResult = 40008,
        /// <summary>
        /// 竞猜结束变更通知
        /// </summary>
        EUriGuessResult = 40009,
        /// <summary>
        /// 审核违规推送
        /// </summary>
        EUriAuditPunish = 40010,
        /// <summary>
        /// '皇帝返佣比例变更
        /// </summary>
        EUriEmperorListUpdate = 40011,
        /// <summary>
        /// 皇帝权杖礼物出现
        /// </summary>
        EUriEmperorSceptreMsg = 40012,
        /// <summary>
        /// 皇帝全屏飘屏
        /// </summary>
        EUriEmperorScreenMsg = 40013,
        /// <summary>
        /// 直播信息(观众)
        /// </summary>
        EUriLiveInfoToPC = 40014,
        /// <summary>
        /// 关注状态变更
        /// </summary>
        EUriFollow = 40015,
        /// <summary>
        /// 再次加入后台通知
        /// </summary>
        EUriReJoinClubTip = 40016,
        /// <summary>
        /// 粉丝表升级后的回调
        /// </summary>
        EUriFanUpgradeClub = 40017,
        /// <summary>
        /// 加入粉丝团的回调
        /// </summary>
        EUriFanJoinClub = 40018,
        /// <summary>
        /// 订阅关系变化通知
        /// </summary>
        EUriSubcriptionNotice = 40019,
        /// <summary>
        /// 给某用户encento推送消息
        /// </summary>
        EUriMicroNotifyUser = 40020,
        /// <summary>
        /// 财富阶位变化通知
        /// </summary>
        EUriRoyalWealthNotice = 40021,
        /// <summary>
        /// Red Hot Trend Notice
        /// </summary>
        EUriRedHotNotice = 40022,
    }
}
