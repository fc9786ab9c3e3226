// Stand-in for the maker's network client types: TAF requests (a WUP packet to a servant and
// function) and WebSocket commands (a JCE struct under a command id), with their responses.
using System;
using System.Collections.Generic;
using System.Text;
using Wup;
using Wup.Jce;

namespace BelvaTra.NetService.Net
{
    public enum ReqMode
    {
        REQ_NOCHATCH_NOARN = 0,
    }

    public class TafReq
    {
        public ReqMode eReqMode;
        public UniPacket reqPack;
        public Action<TafRsp> OnCallRsp;
    }

    public class TafRsp
    {
        /// <summary>Transport result: 0 when the gateway answered.</summary>
        public int iSuccess;
        /// <summary>The server's return code.</summary>
        public int retCode;
        public UniPacket retPack;
    }

    public class JceReq
    {
        public JceStruct reqStruct;
        public Action<JceRsp> OnCallRsp;
    }

    public class JceRsp
    {
        public int iSuccess;
        public BelvaTra.NetService.Tars.WebSocketCommand retCmd;
    }
}

namespace BelvaTra.NetService.Tars
{
    /// <summary>The WebSocket frame of a command or its answer.</summary>
    public sealed class WebSocketCommand : JceStruct
    {
        public int iCmdType { get; set; }
        public List<byte> vData { get; set; } = new List<byte>();
        public long lRequestId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCmdType, 0);
            _os.Write(vData, 1);
            _os.Write(lRequestId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iCmdType = _is.Read(iCmdType, 0, true);
            vData = _is.Read(vData, 1, false);
            lRequestId = _is.Read(lRequestId, 2, false);
        }
    }
}

namespace BelvaTra.NetService.Utils
{
    public static class FileLogFunc
    {
        public static void Log(string s)
        {
            BelvaTra.Log.Logging.Impl.Info("[net] " + s);
        }
    }
}
