/*
 * Checks that a page call reaches the host's exposed object and comes back with its result or its
 * error. The host exposes a RoomPage, while a test-side messenger plays the helper over a pipe and
 * wraps each script object it receives in a JsExternalObject that forwards calls to the host. The
 * host sends these objects only after the created message is posted. The page then calls Add and
 * Fail through the installed global.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BelvaTra.WebViewCtrl;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Jce;
using Syvolio.IPC.WebView.Pipe;
using Syvolio.IPC.WebView.Rpc;
using Zenterix.WebView.Core;
using Zenterix.WebView.Js;
using Xunit;

namespace Syvolio.Tests.WebView
{
    public class PageCallTests
    {
        /// <summary>Stands for the main program's page interface (003's FeaturesWebInterface).</summary>
        public class RoomPage
        {
            public int Add(int a, int b) => a + b;

            /// <summary>
            /// Throws so the test can check that the host's exception message reaches page script
            /// as a script error.
            /// </summary>
            public string Fail(string reason) => throw new InvalidOperationException(reason);
        }

        [Fact]
        public void PageCallsOnTheExposedObjectAreAnsweredByTheHostControl()
        {
            var host = new WebViewProcess();
            host.CreateScriptObject("nimonative", new RoomPage());
            var launchArgs = WebViewProcess.NewLaunchArgs(IntPtr.Zero, 800, 600);
            host.Listen(launchArgs);

            // The helper's side, joined as its browser host and browser join it.
            var exposed = new List<JsExternalObject>();
            // The pipe name is built from the same launch guid the host listens with, which ties
            // both sides together.
            var pipe = new ClientPipe(".", launchArgs.LaunchGuid + "_pipe");
            var messenger = new Messenger { Pipe = pipe };
            messenger.Handler.OnHandle(MessageType.C_SCRIPT_OPERATE, new EventHandlers.EventHandler<ScriptObjectOperateArgs>(args =>
            {
                lock (exposed)
                {
                    exposed.Add(new JsExternalObject
                    {
                        ObjectName = args.ObjectName,
                        OnFunctionCallEvent = call => messenger.SendEvent(MessageType.C_EXECUTE_JAVASCRIPT_FUNCTION, call, reply =>
                        {
                            // Exception text in the reply wins over any return value, and a null
                            // reply leaves RetValue null.
                            if (!string.IsNullOrEmpty(reply?.Exception)) call.Exception = reply.Exception;
                            else call.RetValue = reply?.RetValue;
                        })
                    });
                }
                // This tells the host that the object was accepted.
                args.OperateSuccess = true;
            }));
            pipe.Connect();
            try
            {
                Assert.True(Wait.Until(() => messenger.IsConnected));
                // Once the helper reports its browser, the host sends the script objects.
                messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.E_CREATED, 0));
                // Exactly one object is expected, because the host created only one.
                Assert.True(Wait.Until(() => { lock (exposed) return exposed.Count == 1; }));

                var view = MBApi.wkeCreateWebView();
                // Every new script context gets each exposed object set as a global, which is how
                // nimonative becomes visible to page script.
                MBApi.wkeOnDidCreateScriptContext(view, (webView, param, frame, context, group, world) => exposed.ForEach(o => o.SetGlobalObject(webView)), IntPtr.Zero);
                MBApi.wkeLoadURLW(view, "https://page.example/room");
                var es = MBApi.wkeGlobalExec(view);

                // The sum 2 + 3 is computed by RoomPage on the host and comes back to the page as
                // the number 5, leaving no pending error.
                Assert.Equal(5, MBApi.jsToDouble(es, CallPage(es, "Add", MBApi.jsInt(2), MBApi.jsInt(3))));
                Assert.Equal(IntPtr.Zero, MBApi.jsGetLastErrorIfException(es));

                CallPage(es, "Fail", MBApi.jsStringW(es, "no room"));
                var error = MBApi.jsGetLastErrorIfException(es);
                Assert.NotEqual(IntPtr.Zero, error);
                Assert.Equal("no room", Marshal.PtrToStringUTF8(Marshal.PtrToStructure<jsExceptionInfo>(error).message));
            }
            finally
            {
                pipe.Close();
                host.Close();
            }
        }

        /// <summary>What page script does for nimonative.name(args).</summary>
        static long CallPage(IntPtr es, string name, params long[] args)
        {
            var nimonative = MBApi.jsGetGlobal(es, "nimonative");
            // Looks up the named function on the global object and calls it with that object as
            // this.
            return MBApi.jsCall(es, MBApi.jsGet(es, nimonative, name), nimonative, args, args.Length);
        }
    }
}
