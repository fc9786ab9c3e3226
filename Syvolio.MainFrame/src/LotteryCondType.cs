namespace Syvolio
{
    //抽奖宝箱报名条件类型
    public enum LotteryCondType
    {
        /// <summary>
        /// Values start at 1, so an unset condition of 0 matches none of these sign-up rules.
        /// </summary>
        ECondLogin = 1,        // 登录
        ECondCostGold = 2,      // 消费金币
        ECondCostDiamond = 3,   // 消费钻石
        ECondShare = 4,       // 分享背景url
    }
}
