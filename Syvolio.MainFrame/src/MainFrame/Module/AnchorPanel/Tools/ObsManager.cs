using BelvaTra.Log;
using OBSControlLib;
using System;
using System.Text.Json;

namespace Syvolio.MainFrame.Module.AnchorPanel.Tools
{
    /// <summary>
    /// Fronts OBS (OBSControlLib.OBSControl): starts it, adds the phone sources, streams to the
    /// push address, and hands OBS's messages on as Protocol_OBSMsg through wndMsgAction.
    /// </summary>
    public class ObsManager
    {
        public static ObsManager Instance { get; } = new ObsManager();

        /// <summary>
        /// The sUri of the messages the phone sources post: RTMP and RTSP connect state (iConnect
        /// above 0 is connected) and the RTMP address a phone pushes to.
        /// </summary>
        public static readonly string kServer_SourceRTMPConnect = "Server_SourceRTMPConnect";
        public static readonly string kServer_SourceRTSPConnect = "Server_SourceRTSPConnect";
        public static readonly string kServer_SourceRTMPUrl = "Server_SourceRTMPUrl";

        /// <summary>
        /// One message: objData is read again from its JSON text (objData.ToString()).
        /// </summary>
        public class Protocol_OBSMsg
        {
            public string sUri { get; set; } = "";
            public object objData { get; set; }
        }

        public class Protocal_ServerSourceRtmpConnect
        {
            public int iConnect { get; set; }
        }

        public class Protocal_ServerSourceRtspConnect
        {
            public int iConnect { get; set; }
        }

        public class Protocal_ServerSourceRtmpUrl
        {
            public string sUrl { get; set; } = "";
            public string sKey { get; set; } = "";
        }

        public event Action<Protocol_OBSMsg> wndMsgAction;

        /// <summary>
        /// Raised with true when OBS has started and with false when it has exited.
        /// </summary>
        public event EventHandler<bool> EventObsRunning;

        public bool bObsRunning
        {
            get { return OBSControl.Instance.IsRunning; }
        }

        private ObsManager()
        {
            OBSControl.Instance.MessagePosted += OnObsMessage;
            OBSControl.Instance.Exited += () => EventObsRunning?.Invoke(this, false);
        }

        public void StartObs()
        {
            try
            {
                if (OBSControl.Instance.Start())
                {
                    EventObsRunning?.Invoke(this, true);
                }
                else
                {
                    Logging.Impl.Error("StartObs failed");
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
        }

        /// <summary>
        /// Adds an RTSP source for a phone; its URL, or "" when it could not be added.
        /// </summary>
        public string AddRtspPhoneSource()
        {
            try
            {
                return OBSControl.Instance.AddRtspSource();
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
            return "";
        }

        /// <summary>
        /// Adds a source that plays what a phone pushes to the RTMP url with key.
        /// </summary>
        public void AddPhoneSource(string url, string key)
        {
            try
            {
                if (!OBSControl.Instance.AddMediaSource(url, key))
                {
                    Logging.Impl.Error($"AddPhoneSource {url} failed");
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
        }

        /// <summary>
        /// Has OBS stream to the push address; false when OBS is not running or refuses it.
        /// </summary>
        public bool StartStream(string sUrl, string sKey)
        {
            try
            {
                return OBSControl.Instance.StartStreaming(sUrl, sKey);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
            return false;
        }

        private void OnObsMessage(string sJson)
        {
            try
            {
                var msg = JsonSerializer.Deserialize<Protocol_OBSMsg>(sJson);
                if (msg != null)
                {
                    wndMsgAction?.Invoke(msg);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"obs message failed: {e.Message}");
            }
        }
    }
}
