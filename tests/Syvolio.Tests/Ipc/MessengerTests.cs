/*
 * Runs two Messenger instances over a fresh named pipe, one on the server end and one on the
 * client end. It checks that a synchronous SendEvent hands the peer handler's changed object to
 * the reply callback. It also checks that when the peer's handler sleeps and returns nothing,
 * SendEvent still returns true, after a bounded wait and with a null reply.
 */
using System;
using System.Diagnostics;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Jce;
using Syvolio.IPC.WebView.Pipe;
using Syvolio.IPC.WebView.Rpc;
using Xunit;

namespace Syvolio.Tests.Ipc
{
    public class MessengerTests
    {
        [Fact]
        public void SyncSendEventReturnsPeerReplyAndReturnsOnTimeoutWithoutOne()
        {
            // The name is "m" plus the first 12 hex digits of a new Guid, so each run gets a pipe
            // of its own.
            string name = "m" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var serverPipe = new ServerPipe(name, 0);
            var host = new Messenger { Pipe = serverPipe };
            // The handler is registered before the client connects, so the first request already
            // finds it. It appends "#seen" to the string in place, and that changed object is what
            // comes back.
            host.Handler.OnHandle<SimpleJceObject<string>>(MessageType.NavigateToUrl, o => o.Object = o.Object + "#seen");
            var clientPipe = new ClientPipe(".", name);
            var helper = new Messenger { Pipe = clientPipe };
            clientPipe.Connect();
            Assert.True(Wait.Until(() => helper.IsConnected && host.IsConnected));

            string reply = null;
            Assert.True(helper.SendEvent(MessageType.NavigateToUrl, SimpleJceObject<string>.New("http://a.example"), r => reply = r?.Object));
            Assert.Equal("http://a.example#seen", reply);

            // The peer drops its handler's answer: the sender returns after its timeout.
            host.Handler.OnHandleRaw(MessageType.ReloadUrl, m => { System.Threading.Thread.Sleep(5000); return null; });
            var watch = Stopwatch.StartNew();
            reply = "unchanged";
            Assert.True(helper.SendEvent(MessageType.ReloadUrl, SimpleJceObject<string>.New("x"), r => reply = r?.Object));
            Assert.Null(reply);
            // The handler sleeps 5000 ms, so finishing within 4900 ms shows that the sender
            // stopped waiting on its own.
            Assert.InRange(watch.ElapsedMilliseconds, 2000, 4900);
            clientPipe.Close();
            serverPipe.Close();
        }
    }
}
