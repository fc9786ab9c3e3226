/*
 * Builds the addresses of the web pages the anchor tool opens. Each page has a production and a
 * test base; MsgServer's m_bDevEnv chooses one on every call, so the choice follows the current
 * environment rather than being fixed at load. Most getters pass the chosen base to GenerateUrl,
 * which appends the signed-in user's one-time token, ids, language, nickname, avatar, machine id
 * and country as query parameters. GenerateUrl returns an empty string if anything in that step
 * throws, so callers get either a full URL or "".
 */
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using BelvaTra.Kit;
using System;
using System.Web;
using BelvaTra.Log;

namespace Syvolio.MainFrame.Module.AnchorTool.Features
{
    public class FeatureUrls
    {
        /// <summary>
        /// Fields come in pairs, a production base and a test base, picked by m_bDevEnv in the
        /// getters below; the feedback page has only one.
        /// </summary>
        private static string roomSettingUrl = @"https://www.live.example/popout/setting";
        private static string roomSettingUrlTest = @"https://www-test.live.example/popout/setting";
        private static string livePreviewUrl = @"https://www.live.example/live";
        private static string livePreviewUrlTest = @"https://www-test.live.example/live";
        private static string lotteryUrl = @"https://www.live.example/popout/lottery";
        private static string lotteryUrlTest = @"https://www-test.live.example/popout/lottery";
        private static string guessUrl = @"https://www.live.example/popout/guess";
        private static string guessUrlTest = @"https://www-test.live.example/popout/guess";
        private static string voteUrl = @"https://www.live.example/popout/vote";
        private static string voteUrlTest = @"https://www-test.live.example/popout/vote";
        private static string roomeAdminUrl = @"https://www.live.example/popout/room-administrator";
        private static string roomeAdminUrlTest = @"https://www-test.live.example/popout/room-administrator";
        private static string wordsFilterUrl = @"https://www.live.example/popout/sensitive-words";
        private static string wordsFilterUrlTest = @"https://www-test.live.example/popout/sensitive-words";
        private static string feedbackAndHelpUrl = @"https://feedback.live.example/robot/feedback";
        private static string multiplatformStreamUrl = @"https://www.live.example/popout/stream-targets";
        private static string multiplatformStreamUrlTest = @"https://www-test.live.example/popout/stream-targets"; 
        private static string messageCenterUrl = @"https://www.live.example/i/message";
        private static string messageCenterUrlTest = @"https://www-test.live.example/i/message";
        private static string userCenterUrl = @"https://www.live.example/i/my-info";
        private static string userCenterUrlTest = @"https://www-test.live.example/i/my-info";
        private static string phoneSourceHelp = @"https://article.live.example/p/multi/Guide-web.html?_lang=";
        private static string phoneSourceHelpTest = @"https://article.live.example/p/multi/Guide-web.html?_lang=";
        private static string anchorPageUrl = @"https://www.live.example/i/stream-manager";
        private static string anchorPageUrlTest = @"https://www-test.live.example/i/stream-manager";
        private static string endLivePageUrl = @"https://www.live.example/popout/live-end";
        private static string endLivePageUrlTest = @"https://www-test.live.example/popout/live-end";
        private static string miniFeedUrl = @"https://www.live.example/popout/mini-feed";
        private static string miniFeedTestUrl = @"https://www-test.live.example/popout/mini-feed";
        
        public static string GetMiniFeedInfo()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? miniFeedTestUrl : miniFeedUrl);
        }

        /// <summary>
        /// The business-type parameter is added only when GenerateUrl succeeded.
        /// </summary>
        public static string GetEndLiveInfo()
        {
            string baseUrl = MsgServer.Instance.m_bDevEnv ? endLivePageUrlTest : endLivePageUrl;
            string url = GenerateUrl(baseUrl);

            // GenerateUrl already opened the query string, so this parameter is joined with '&'.
            // Its empty string on failure stays empty.
            if (url.Length > 0)
            {
                url += string.Format("&_businessType={0}", MyLiveInfo.Instance.roomType);
            }
            // Logs the base address and room type, not the finished URL, so the token and user
            // details do not reach the log.
            Logging.Impl.Info(string.Format("url={0} _businessType={1}", baseUrl, MyLiveInfo.Instance.roomType)); 

            return url;
        }

        public static string GetRoomSettingUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? roomSettingUrlTest : roomSettingUrl);
        }

        /// <summary>
        /// The room id becomes a path segment before the query is added; for room 123 the base
        /// becomes the live preview base plus "/123", then "?_udbtoken=..." follows.
        /// </summary>
        public static string GetLivePreviewUrl(long roomId)
        {
            string strBase = ( MsgServer.Instance.m_bDevEnv ? livePreviewUrlTest : livePreviewUrl);
            strBase = String.Format("{0}/{1}", strBase, roomId);
            return GenerateUrl(strBase);
        }

        public static string GetLotteryUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? lotteryUrlTest : lotteryUrl);
        }

        public static string GetGuessUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? guessUrlTest : guessUrl);
        }

        public static string GetVoteUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? voteUrlTest : voteUrl);
        }

        public static string GetRoomeAdminUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? roomeAdminUrlTest : roomeAdminUrl);
        }

        public static string GetWordsFilterUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? wordsFilterUrlTest : wordsFilterUrl);
        }
        /// <summary>
        /// Returned as is: no environment switch and no user parameters.
        /// </summary>
        public static string GetFeedbackAndHelpUrl()
        {
            return feedbackAndHelpUrl;
        }

        public static string GetMultiplatformStreamUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? multiplatformStreamUrlTest : multiplatformStreamUrl);
        }

        public static string GetMessageCenterUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? messageCenterUrlTest : messageCenterUrl);
        }

        public static string GetUserCenterUrl()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? userCenterUrlTest : userCenterUrl);
        }

        /// <summary>
        /// Bypasses GenerateUrl and the dev switch: the UI language id is appended straight after
        /// the base's trailing "_lang=", so no token or user data is sent and nothing here can
        /// throw to an empty result.
        /// </summary>
        public static string GetPhoneSourceHelpUrl()
        {
            return phoneSourceHelp + DataCenter.Instance.sUILcid;
        }

        public static string GetAnchorPage()
        {
            return GenerateUrl(MsgServer.Instance.m_bDevEnv ? anchorPageUrlTest : anchorPageUrl);
        }

        /// <summary>
        /// Shared by most getters; reads login and live-info singletons, so it reflects whoever is
        /// signed in at call time.
        /// </summary>
        private static string GenerateUrl(string baseUrl)
        {
            // Stays empty when any step below throws, which callers see as the failure value.
            string url = "";
            try
            {
                // Falls back to "1033" when no "lcid" setting is found.
                string lang = Tools.getLanguange("lcid", "1033");
                // The one-time token, the nickname and the avatar URL are URL-encoded so reserved
                // characters in them cannot break the query string.
                string _udbtoken = HttpUtility.UrlEncode(LoginImpl.Instance.GetOTP().Value);
                // An avatar that is not a well-formed absolute URI is sent as an empty _avatarUrl
                // parameter rather than omitted.
                string avatarUrl = "";
                if (Uri.IsWellFormedUriString(MyLiveInfo.Instance.anchorAvatarUrl, UriKind.Absolute))
                {
                    avatarUrl = HttpUtility.UrlEncode(MyLiveInfo.Instance.anchorAvatarUrl);
                }
                // The double 1.0 formats as "1", so _udbver=1 is sent; theme is the constant 2.
                // Uid, user id, machine string, country and client language are inserted without
                // URL encoding.
                url = string.Format(
                    "{0}?_udbtoken={1}&_udbid={2}&_udbver={3}&_lang={4}&_theme={5}&_nickname={6}&_avatarUrl={7}&_userid={8}&_guid={9}&_country={10}&_clang={11}",
                    baseUrl, 
                    _udbtoken,//otp,需要urlencode
                    LoginImpl.Instance.m_lUid,//uid
                    1.0,//udbver
                    lang,//language
                    2,//theme
                    HttpUtility.UrlEncode(MyLiveInfo.Instance.sNick),//nickname 昵称
                    avatarUrl,//avatarUrl 头像地址
                    MyLiveInfo.Instance.nimouid,//userid
                    LocalMachine.GetMachineString(),//guid  设备guid
                    MyLiveInfo.Instance.sCountry,//country 国家
                    DataCenter.Instance.sUILcid);//clang	客户端语言类型
                Logging.Impl.Info("url=" + baseUrl);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; the empty url is returned.
                Logging.Impl.Exception(String.Format("Exception: {0}", ex));
            }
            return url;
        }

    }
}
