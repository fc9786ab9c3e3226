/*
 * Listens for server push 10220051 and, when its JSON payload asks to collect logs for appId 8000
 * and deviceType 8, uploads the requested logs through Logging.Impl. UdbMessage and
 * UdbMessageDetail mirror that payload for Newtonsoft.Json.
 */
using BelvaTra.Log;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Wup.Jce;

namespace Syvolio.MsgMgr.Utils
{
    class UdbMessageDetail
    {
        public int deviceType { get; set; }
        public int appId { get; set; }

        public UdbMessageDetail()
        {
        }
    }

    class UdbMessage
    {
        public string msgType { get; set; }
        public UdbMessageDetail details { get; set; }
        public UdbMessage()
        {
        }
    }

    class LoggingUtils
    {
        
        public static void InitializeLoggingSignal()
        {
            MsgServer.Instance.RegisterPush(10220051, OnUploadLog, null);
        }

        static void OnUploadLog(List<byte> bytes)
        {
            try
            {
                var jis = new JceInputStream(bytes.ToArray());
                var notify = new ZENTERIX.ZenteRixUdbNotify();
                notify.ReadFrom(jis);
                UdbMessage msg = JsonConvert.DeserializeObject<UdbMessage>(notify.sMsg);
                // A payload without details throws here, and that exception is logged in the same
                // way as a decode error.
                if (msg.msgType== "collectLog" && msg.details.appId== 8000 && msg.details.deviceType==8) {
                    Logging.Impl.UploadSpecificLog(notify.sMsg);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("Upload Log Error! exception=>{0}", e), null);
            }
        }
    }
}
