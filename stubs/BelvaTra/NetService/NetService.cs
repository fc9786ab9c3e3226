// Stand-in for the maker's network client. Every request is encoded as it would go on the wire
// and handed to the in-process Gateway stand-in, whose answer comes back on another thread.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.NetService.Net;
using BelvaTra.NetService.Tars;
using Wup;

namespace BelvaTra.NetService
{
    public class NetService
    {
        public static NetService Instance { get; } = new NetService();

        public static string AppName { get; private set; }
        public static bool DevEnv { get; private set; }
        public static string WsAddress { get; private set; }
        public static string Version { get; private set; }
        public static string DeviceId { get; private set; }
        public static string Ua { get; private set; }
        public static string Guid { get; private set; }

        private int _requestId;

        public event Action<bool> ActWsConnected;
        public event Action<long, List<byte>> wsPushAction;

        public bool IsConnected { get; private set; }

        public static void InitNetEnv(string appName, bool bUseIpv6, bool bDevEnv, string wsAddress, string wsBackupAddress)
        {
            AppName = appName;
            DevEnv = bDevEnv;
            WsAddress = wsAddress;
        }

        public static Task InitAsync(string sVersion, string sDeviceId, string sUa, string sGuid)
        {
            Version = sVersion;
            DeviceId = sDeviceId;
            Ua = sUa;
            Guid = sGuid;
            return Task.CompletedTask;
        }

        /// <summary>Opens the link to the gateway.</summary>
        public void Start()
        {
            IsConnected = true;
            ActWsConnected?.Invoke(true);
        }

        public void Req(TafReq req)
        {
            ReqAsync(req).ContinueWith(t => req.OnCallRsp?.Invoke(t.Result), TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        public async Task<TafRsp> ReqAsync(TafReq req)
        {
            req.reqPack.RequestId = Interlocked.Increment(ref _requestId);
            byte[] wire = req.reqPack.Encode();
            await Task.Delay(Gateway.Latency).ConfigureAwait(false);
            UniPacket sent = new UniPacket();
            sent.Decode(wire, 0);
            UniPacket answer = Gateway.Answer(sent);
            if (answer == null)
            {
                return new TafRsp { iSuccess = -1 };
            }
            UniPacket received = new UniPacket();
            received.Decode(answer.Encode(), 0);
            return new TafRsp { iSuccess = 0, retCode = received.RetCode, retPack = received };
        }

        /// <summary>Sends a command and returns its request id; the answer comes to OnCallRsp.</summary>
        public int JceReq(int cmd, JceReq req)
        {
            int id = Interlocked.Increment(ref _requestId);
            WebSocketCommand command = new WebSocketCommand
            {
                iCmdType = cmd,
                vData = new List<byte>(req.reqStruct.RespToBytes()),
                lRequestId = id
            };
            byte[] wire = command.RespToBytes();
            Task.Run(async () =>
            {
                await Task.Delay(Gateway.Latency).ConfigureAwait(false);
                WebSocketCommand answer = Gateway.Answer(wire.ByteToResp<WebSocketCommand>());
                JceRsp rsp = answer == null
                    ? new JceRsp { iSuccess = -1, retCmd = new WebSocketCommand { iCmdType = cmd, lRequestId = id } }
                    : new JceRsp { iSuccess = 0, retCmd = answer.RespToBytes().ByteToResp<WebSocketCommand>() };
                req.OnCallRsp?.Invoke(rsp);
            });
            return id;
        }

        internal void Push(long uri, byte[] data)
        {
            wsPushAction?.Invoke(uri, new List<byte>(data));
        }
    }
}
