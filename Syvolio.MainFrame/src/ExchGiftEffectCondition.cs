/*
 * Conditions on a gift effect: 0 means none, and 1 requires an exclusive fan club.
 */
namespace Syvolio
{
    public enum ExchGiftEffectCondition
    {
        kEXCH_EFFECT_NONE = 0,
        kEXCH_EFFECT_FANS = 1, //需要专属粉丝团
    }
}
