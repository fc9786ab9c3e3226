// Stand-in for the maker's older network entry that 004's pipe server hands TAF requests to:
// it passes them on to BelvaTra.NetService and calls back with the response packet.
using System;
using Wup;

namespace BelvaTra.Net
{
    public enum ReqMode
    {
        REQ_NOCHATCH_NOARN = 0,
    }

    public class TafReq
    {
        public ReqMode eReqMode;
        public UniPacket Pack;
        public object TempObj;
        /// <summary>(response packet, request id, transport result, TempObj)</summary>
        public Action<UniPacket, int, int, object> ActOnCall;
    }

    public static class NetImpl
    {
        public static void Req(TafReq req)
        {
            BelvaTra.NetService.NetService.Instance.Req(new BelvaTra.NetService.Net.TafReq
            {
                eReqMode = (BelvaTra.NetService.Net.ReqMode)(int)req.eReqMode,
                reqPack = req.Pack,
                OnCallRsp = rsp => req.ActOnCall?.Invoke(rsp.retPack ?? new UniPacket(), req.Pack.RequestId, rsp.iSuccess, req.TempObj)
            });
        }
    }
}
