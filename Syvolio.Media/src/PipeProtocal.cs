/*
 * Message names and payload types for the JSON exchange over the pipe. Every message is a
 * Protocol_ProxyMsg whose sUri names the kind and whose objData carries the payload. Names
 * starting with kExe_ are handled when they arrive from the exe, and names starting with kProxy_
 * are sent from this process. kExe_GetEnablePushStream has no payload class of its own: its reply
 * reuses Ptil_ExeEnablePushStream under the same name.
 */
namespace Syvolio.Media
{
    public class PipeProtocal
    {

        #region MSG DEFINE

        public static readonly string kProxy_PushUri = "Proxy_PushUri";
        public class Prtl_ProxyPushUri
        {
            /// <summary>
            /// 1 when a push url is present, 0 when it is empty, which is how SDK init failure is
            /// reported.
            /// </summary>
            public int iResult { get; set; }
            public string sPushUri { get; set; } = "";
            public string sPushKey { get; set; } = "";
        }

        public static readonly string kProxy_StateCallBack = "Proxy_StateCallBack";
        /// <summary>
        /// Carries an SDK state callback as it arrived: the callback code cast to int and its hex
        /// text.
        /// </summary>
        public class Pts_ProxySetCallBackData
        {
            public int iUri { get; set; }
            public string sHex { get; set; }
        }

        /// <summary>
        /// The string value ends in "Back" and differs from the constant's name; the exe matches on
        /// the value.
        /// </summary>
        public static readonly string kProxy_SetUserInfo = "Proxy_SetUserInfoBack";
        public class Prtl_ProxyUserInfoBack
        {
            public bool bResult { get; set; }
        }

        public class Prtl_SdkInit
        {
            public int iAppId { get; set; }
            public string sExeUa { get; set; } = "";
            public int iEnvType { get; set; } = 2;
        }

        public class Prtl_SdkStart
        {
            public string MyProperty { get; set; }
        }

        public static readonly string kExe_SetUserInfo = "Exe_SetUserInfo";
        /// <summary>
        /// Drives StartUserInfo; the uid and room id also form the unique key passed with it.
        /// </summary>
        public class Ptil_ExeSetUserInfo
        {
            public long lUid { get; set; }
            public long lRoomId { get; set; }
            public string sToken { get; set; }
            public string sAppParam { get; set; }
        }

        public static readonly string kExe_SetLiveContext = "Exe_SetLiveContext";
        public class Ptil_ExeSetLiveContext
        {
            public string sContext { get; set; }
        }

        public static readonly string kExe_SetEnablePushStream = "Exe_SetEnablePushStream";
        public class Ptil_ExeEnablePushStream
        {
            public bool bEnable { get; set; }
        }

        public static readonly string kExe_GetEnablePushStream = "Exe_GetEnablePushStream";

        #endregion

        #region PROTOCAL

        /// <summary>
        /// Envelope for every message in both directions. On receive, objData becomes a JsonElement
        /// that is parsed again by type.
        /// </summary>
        public class Protocol_ProxyMsg
        {
            /// <summary>
            /// Defaults to empty, which matches no known name, so a message without sUri is
            /// ignored.
            /// </summary>
            public string sUri { get; set; } = "";
            public object objData { get; set; }
        }

        #endregion
    }
}
