namespace Syvolio
{
    public enum GiftEffectType
    {
        /// <summary>
        /// The values 111 to 118 are consecutive. A range check on 111..118 covers every effect,
        /// and adding a member at 119 would extend that range.
        /// </summary>
        EFFECT_TYPE_SENDER = 111, // 车头消息
        EFFECT_TYPE_MESSAGE = 112, // 聊天区消息
        EFFECT_TYPE_CHAT_BANNER = 113, // 聊天区BANNER
        EFFECT_TYPE_ROOM_BANNER = 114, // 房间飘字
        EFFECT_TYPE_BULLET = 115, // 弹幕
        EFFECT_TYPE_WORLD_BANNER = 116, // 全服通告
        EFFECT_TYPE_ANIM = 117, // 动画
        EFFECT_TYPE_BIG_ANIM = 118, // 金色动画
    }
}
