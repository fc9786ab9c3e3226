/*
 * Emoticon categories numbered from 1: common, fan-only, emoticon packs and VIP-only packs.
 */
namespace Syvolio
{
    public enum EmoticonType
    {
        EMOTICON_TYPE_COMMON = 1, // 普通表情
        EMOTICON_TYPE_FANS = 2, // 粉丝专属表情
        EMOTICON_TYPE_PACKAGE = 3, // 表情包
        EMOTICON_TYPE_VIP = 4, // VIP专属表情包
    }
}
