namespace Syvolio
{
    /// <summary>
    /// 三方平台枚举
    /// </summary>
    public enum EThirdPartyPlatformType
    {
        /// <summary>
        /// Facebook
        /// </summary>
        kFacebook = 1,
        /// <summary>
        /// Youtube
        /// </summary>
        kYoutube = 2,
        /// <summary>
        /// Twitch
        /// </summary>
        kTwitch = 3,
    }
}
