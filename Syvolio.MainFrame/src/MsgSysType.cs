/*
 * System message types use negative values: -1 for general and -2 for subscription.
 */
namespace Syvolio
{
    public enum MsgSysType
    {
        MsgSys = -1,
        MsgSysSubscribe = -2,
    }
}
