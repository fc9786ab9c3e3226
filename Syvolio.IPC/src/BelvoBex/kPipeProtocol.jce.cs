/*
 * Lists five pipe packet kinds, implicitly numbered 0 to 4.
 */
namespace BelvoBex
{
    public enum kPipeProtocol    {
        kPackTypeTafReq,
        kPackTypeTafRsp,
        kPackTypeTafPush,
        kPackTypeBusiness,
        kPackTypeHeartBeat,
    }
}
