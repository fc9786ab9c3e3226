/*
 * Exercises the framed PipeServer/PipeClient pair and the JSON pipe pair, each test over a fresh
 * named pipe. The tests cover business messages from client to server, many large server messages
 * arriving whole, and closing a client that never found its server. They also cover a TafReq
 * routed through the in-process Gateway back to the client with its request id, and a JSON round
 * trip followed by an error event when the server closes. Every check polls with Wait.Until,
 * because the events are raised on pipe threads.
 */
using System;
using System.Linq;
using System.Text;
using BelvaTra.NetService;
using BelvoBex;
using Syvolio.IPC;
using Syvolio.IPC.WebView.Jce;
using Wup;
using Xunit;

namespace Syvolio.Tests.Ipc
{
    public class PipeTests
    {
        /// <summary>
        /// Each name is unique, so tests running in parallel never connect to another test's pipe.
        /// </summary>
        static string NewName() => "t" + Guid.NewGuid().ToString("N").Substring(0, 12);

        [Fact]
        public void FramedPipeCarriesBusinessMessageToServer()
        {
            string name = NewName();
            var server = new PipeServer();
            byte[] got = null;
            // The event payload is itself an encoded SecBusiness, and decoding it recovers the
            // bytes the client put in vData.
            server.EventBusiness += (s, e) => got = e.vData.ByteToResp<SecBusiness>().vData.ToArray();
            server.CreatePipe(name);
            var client = new PipeClient();
            bool connected = false;
            client.EventConnected += (s, e) => connected = true;
            client.Connect(name);
            // The test waits for the connected event before sending, so the send does not race the
            // connection.
            Assert.True(Wait.Until(() => connected));

            client.Send(new SecBusiness { lUri = 1, vData = new[] { (byte)7, (byte)8 }.ToList() });

            Assert.True(Wait.Until(() => got != null));
            Assert.Equal(new byte[] { 7, 8 }, got);
            client.close();
            server.ClosePipe();
        }

        [Fact]
        public void ServerMessagesSentAtOnceArriveWhole()
        {
            string name = NewName();
            var server = new PipeServer();
            server.CreatePipe(name);
            var client = new PipeClient();
            var got = new System.Collections.Concurrent.ConcurrentBag<long>();
            client.EventBusiness += (s, e) =>
            {
                var b = e.vData.ByteToResp<SecBusiness>();
                // Each message carries 300000 bytes that all equal its own lUri. A message cut
                // short or mixed with another therefore fails this check and is not counted; for
                // example, message 5 counts only if every byte is 5.
                if (b.vData.All(x => x == (byte)b.lUri)) got.Add(b.lUri);
            };
            client.Connect(name);
            // Only server-to-client sends follow, so the test waits for the server's write side
            // alone.
            Assert.True(Wait.Until(() => server.bWriteConnected));

            for (int i = 1; i <= 20; i++)
                server.Send(new SecBusiness { lUri = i, vData = Enumerable.Repeat((byte)i, 300000).ToList() });

            // Twenty messages of about 300 KB each get a 10000 ms wait instead of the default.
            Assert.True(Wait.Until(() => got.Count == 20, 10000));
            client.close();
            server.ClosePipe();
        }

        [Fact]
        public void ClientClosedWhileWaitingForItsServerLeavesTheProcessRunning()
        {
            var client = new PipeClient();
            bool error = false;
            client.EventError += (s, e) => error = true;
            // No server ever serves this new name, so the client is still waiting to connect when
            // it is closed.
            client.Connect(NewName());
            client.close();
            // The pause gives a late failure from the abandoned connect time to raise EventError
            // before the check.
            System.Threading.Thread.Sleep(500);
            Assert.False(error);
        }

        [Fact]
        public void TafRequestFromClientIsAnsweredThroughGatewayWithItsRequestId()
        {
            // Registers servant "pipetest", function "upper", which upper-cases the request
            // string. The pipe server forwards the client's TafReq here.
            Gateway.On("pipetest", "upper", req =>
                SimpleJceObject<string>.New(req.Get<SimpleJceObject<string>>(WupHelper.RequestName).Object.ToUpper()));
            string name = NewName();
            var server = new PipeServer();
            server.CreatePipe(name);
            var client = new PipeClient();
            SecTafRsp rsp = null;
            client.EventTafRsp += (s, e) => rsp = e.vData.ByteToResp<SecTafRsp>();
            bool connected = false;
            client.EventConnected += (s, e) => connected = true;
            client.Connect(name);
            // Both the client's connected flag and the server's read side must be up before
            // sending.
            Assert.True(Wait.Until(() => connected && server.bReadConnected));

            UniPacket pack = SimpleJceObject<string>.New("abc").MakeupPacket("pipetest", "upper");
            client.Send(new SecTafReq { iReqId = 41, vData = pack.Encode().ToList() });

            Assert.True(Wait.Until(() => rsp != null));
            // The request id 41 comes back twice: in iCode and in the inner packet's RequestId.
            Assert.Equal(41, rsp.iCode);
            var answer = new UniPacket();
            answer.Decode(rsp.vData.ToArray(), 0);
            Assert.Equal(41, answer.RequestId);
            Assert.Equal("ABC", answer.PacketToResp<SimpleJceObject<string>>().Object);
            client.close();
            server.ClosePipe();
        }

        [Fact]
        public void JsonPipeRoundTripAndErrorWhenServerGoes()
        {
            string name = NewName();
            var server = new JsonPipeServer();
            string atServer = null;
            server.EventBusiness += (s, b) => atServer = Encoding.UTF8.GetString(b);
            server.CreatePipe(name);
            var client = new JsonPipeClient();
            string atClient = null;
            bool connected = false, error = false;
            client.EventBusiness += (s, b) => atClient = Encoding.UTF8.GetString(b);
            client.EventConnected += (s, e) => connected = true;
            client.EventError += (s, e) => error = true;
            client.Connect(name);
            Assert.True(Wait.Until(() => connected));

            client.Send(Encoding.UTF8.GetBytes("{\"up\":1}"));
            Assert.True(Wait.Until(() => atServer != null));
            server.Send(Encoding.UTF8.GetBytes("{\"down\":2}"));
            Assert.True(Wait.Until(() => atClient != null));
            Assert.Equal("{\"up\":1}", atServer);
            Assert.Equal("{\"down\":2}", atClient);

            // Closing the server end must show up on the client as EventError.
            server.ClosePipe();
            Assert.True(Wait.Until(() => error));
            client.close();
        }
    }
}
