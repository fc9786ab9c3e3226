/*
 * Currency a gift is paid in; the codes are sparse (1002, 1003, 1018), not sequential.
 */
namespace Syvolio
{
    public enum GiftPayType
    {
        PAY_TYPE_GOLD = 1002, // 酷币
        PAY_TYPE_SILVER = 1003, // 弹幕币
        PAY_TYPE_FREE = 1018,  //免费币
    }
}
