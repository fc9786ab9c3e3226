/*
 * Holds shared client runtime values in one instance and builds the logged-in user's request
 * identity from them.
 */
using Syvolio.MsgMgr.Login;

namespace Syvolio.MsgMgr.Info
{
    /// <summary>
    /// 客户端运行时的公共数据
    /// </summary>
    public class DataCenter
    {
        public static DataCenter Instance { get; } = new DataCenter();

        /// <summary>
        /// 首次运行（本机没有登录配置）
        /// </summary>
        public bool bIsNewApp { get; set; }

        public string sVersion { get; set; } = "";

        /// <summary>
        /// 界面语言的 lcid，例如 1033
        /// </summary>
        public string sUILcid { get; set; } = "1033";

        public long lObsProcessId { get; set; }
        public string sLiveContext { get; set; } = "";
        public string sObsSource { get; set; } = "";

        /// <summary>
        /// 弹幕窗口及其句柄；注入游戏的窗口句柄，-1 表示没有
        /// </summary>
        public object iBulletScreenWnd { get; set; }
        public int iBulletScreenWndHandle { get; set; }
        public int iGameInjectWnd { get; set; } = -1;

        /// <summary>
        /// 当前登录用户的请求身份：uid、设备 guid、登录态、UA、语言和国家
        /// </summary>
        public static UserId CreateUserId()
        {
            // Every value is read at call time from LoginImpl, MsgServer, this instance and
            // MyLiveInfo, so the identity reflects whoever is logged in at that moment. A missing
            // one-time token becomes an empty string.
            return new UserId
            {
                lUid = LoginImpl.Instance.m_lUid,
                sGuid = MsgServer.Instance.m_sExeGuid,
                sToken = LoginImpl.Instance.GetOTP().Value ?? "",
                sUA = MsgServer.Instance.m_sExeUa,
                sLang = Instance.sUILcid,
                sCountry = MyLiveInfo.Instance.sCountry
            };
        }
    }
}
