// Stand-in for the platform's gateway server, in process. It answers each servant/function and
// each WebSocket command from the handlers the run registers (a handler returns null to leave the
// request to an earlier one), and pushes a uri with data to the client. The launch service's
// guid is computed here, the update check is answered by Upgrade and the functions the anchor
// tools and the interaction area call by Nimoui; a command with no handler is accepted with an
// empty answer. Pushes that other users cause (chat, gifts, live figures, end of live) are only
// sent through Push.
using System;
using System.Collections.Generic;
using BelvaTra.NetService.Tars;
using Wup;
using Wup.Jce;

namespace BelvaTra.NetService
{
    public static class Gateway
    {
        /// <summary>Delay of each answer, as a network round trip.</summary>
        public static int Latency { get; set; } = 5;

        private static readonly Dictionary<string, List<Func<UniPacket, JceStruct>>> _functions =
            new Dictionary<string, List<Func<UniPacket, JceStruct>>>();
        private static readonly Dictionary<int, List<Func<byte[], JceStruct>>> _commands =
            new Dictionary<int, List<Func<byte[], JceStruct>>>();

        static Gateway()
        {
            On("launch", "doLaunch", req => new TextAnswer { sText = System.Guid.NewGuid().ToString("N") });
            On("nimoui", "httpProxy", Upgrade.Answer);
            On("nimoui", "httpProxy", Nimoui.Rank);
            On("nimoui", "checkBlackWhiteList", Nimoui.CheckBlackWhiteList);
            On("nimoui", "getThirdPartyRepush", Nimoui.GetThirdPartyRepush);
            On("nimoui", "getPropsList", Nimoui.GetPropsList);
        }

        public static void On(string servant, string func, Func<UniPacket, JceStruct> answer)
        {
            lock (_functions)
            {
                string key = servant + "/" + func;
                if (!_functions.TryGetValue(key, out var list))
                {
                    _functions[key] = list = new List<Func<UniPacket, JceStruct>>();
                }
                list.Insert(0, answer);
            }
        }

        public static void On(int cmd, Func<byte[], JceStruct> answer)
        {
            lock (_commands)
            {
                if (!_commands.TryGetValue(cmd, out var list))
                {
                    _commands[cmd] = list = new List<Func<byte[], JceStruct>>();
                }
                list.Insert(0, answer);
            }
        }

        /// <summary>Sends a push of this uri to the client.</summary>
        public static void Push(long uri, JceStruct data)
        {
            NetService.Instance.Push(uri, data.RespToBytes());
        }

        internal static UniPacket Answer(UniPacket req)
        {
            List<Func<UniPacket, JceStruct>> handlers;
            lock (_functions)
            {
                _functions.TryGetValue(req.ServantName + "/" + req.FuncName, out handlers);
                handlers = handlers == null ? new List<Func<UniPacket, JceStruct>>() : new List<Func<UniPacket, JceStruct>>(handlers);
            }
            UniPacket rsp = new UniPacket { RequestId = req.RequestId, ServantName = req.ServantName, FuncName = req.FuncName };
            foreach (var handler in handlers)
            {
                JceStruct answer = handler(req);
                if (answer != null)
                {
                    rsp.Put(WupHelper.ResponseName, answer);
                    return rsp;
                }
            }
            rsp.RetCode = -1;
            return rsp;
        }

        internal static WebSocketCommand Answer(WebSocketCommand req)
        {
            if (req == null)
            {
                return null;
            }
            List<Func<byte[], JceStruct>> handlers;
            lock (_commands)
            {
                _commands.TryGetValue(req.iCmdType, out handlers);
                handlers = handlers == null ? new List<Func<byte[], JceStruct>>() : new List<Func<byte[], JceStruct>>(handlers);
            }
            byte[] data = req.vData.ToArray();
            WebSocketCommand rsp = new WebSocketCommand { iCmdType = req.iCmdType, lRequestId = req.lRequestId };
            foreach (var handler in handlers)
            {
                JceStruct answer = handler(data);
                if (answer != null)
                {
                    rsp.vData = new List<byte>(answer.RespToBytes());
                    break;
                }
            }
            return rsp;
        }

        /// <summary>An answer of one text at tag 0 (the launch guid, a proxied JSON reply).</summary>
        internal sealed class TextAnswer : JceStruct
        {
            public string sText = "";

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(sText, 0);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                sText = _is.Read(sText, 0, false);
            }
        }
    }
}
