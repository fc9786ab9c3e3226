// Stand-in for the media SDK's RtmpServerProxy (native, not served by any registry): the local
// RTMP relay that the encoder pushes into. It opens no socket; it keeps the state the media helper
// sets and raises the SDK's events from it: Init reports a local push URL with a key made for this
// session (an app id that is not positive fails Init, which then reports nothing), and each change
// of the push switch is reported as a stream state whose data is the living context in hex.
using System;
using System.Text;

namespace Base
{
    public class RtmpServerProxy
    {
        public const string LocalServerUrl = "rtmp://127.0.0.1:1935/live";

        // Notification codes, as in 003's HysdkWrapperStreamStatus.ProtocolTypeDefine.
        const uint NotifyPublishStreamOpen = 1;
        const uint NotifyPublishStreamClose = 3;

        public event Action<string, string> OnRtmpPushUrlEvent;
        public event Action<string, string> OnPublishEvent;
        public event Action OnUnPushlihEvent;
        public event Action<uint, string> OnDelegateStreamState;

        bool m_bInit;
        bool m_bPushEnable;
        string m_sContext = "";

        long m_lUid;
        long m_lRoomId;
        string m_sUniqueKey;
        string m_sToken;
        string m_sAppParam;

        public bool Init(int appId, int envType, string ua, string logDir, string cacheDir)
        {
            if (appId <= 0)
            {
                return false;
            }
            m_bInit = true;
            OnRtmpPushUrlEvent?.Invoke(LocalServerUrl, Guid.NewGuid().ToString("N"));
            return true;
        }

        /// <summary>False until Init has succeeded.</summary>
        public bool StartUserInfo(long uid, long roomId, string uniqueKey, string token, string appParam)
        {
            if (!m_bInit)
            {
                return false;
            }
            m_lUid = uid;
            m_lRoomId = roomId;
            m_sUniqueKey = uniqueKey;
            m_sToken = token;
            m_sAppParam = appParam;
            return true;
        }

        public void SetLivingContext(string context)
        {
            m_sContext = context ?? "";
        }

        /// <summary>A state is raised only when the switch changes.</summary>
        public void EnablePushStream(bool enable)
        {
            if (enable == m_bPushEnable)
            {
                return;
            }
            m_bPushEnable = enable;
            OnDelegateStreamState?.Invoke(enable ? NotifyPublishStreamOpen : NotifyPublishStreamClose,
                Convert.ToHexString(Encoding.UTF8.GetBytes(m_sContext)));
        }

        public bool GetPushEnable()
        {
            return m_bPushEnable;
        }

        public void Uninit()
        {
            m_bInit = false;
            m_bPushEnable = false;
        }
    }
}
