/*
 * Gift channels: 0 holds hot gifts and 1 holds backpack gifts.
 */
namespace Syvolio
{
    public enum GiftChannelType
    {
        CHANNEL_TYPE_HOT = 0, // 热门礼物
        CHANNEL_TYPE_BACKPACK = 1, // 背包礼物
    }
}
