/*
 * Builds JavaScript values in a fresh web view's exec state and turns them into plain objects with
 * JsValueTranslator. It then sends them through a JCE encode and decode of JavascriptRpcCall and
 * turns them back into script values. Each kind must survive: null, numbers, strings, booleans,
 * arrays, objects by property, and a function as the same handle.
 */
using System;
using System.Runtime.InteropServices;
using Syvolio.IPC.WebView.Jce;
using Zenterix.WebView.Core;
using Zenterix.WebView.Js;
using Xunit;

namespace Syvolio.Tests.WebView
{
    public class JsValueTranslatorTests
    {
        [Fact]
        public void ScriptValuesComeBackAfterTheTypedJceWire()
        {
            var es = MBApi.wkeGlobalExec(MBApi.wkeCreateWebView());
            var function = JsValue.FunctionValue(es, new JsFunctionValue { Function = (state, obj, args) => JsValue.UndefinedValue() });
            var array = MBApi.jsEmptyArray(es);
            MBApi.jsSetAt(es, array, 0, MBApi.jsInt(7));
            MBApi.jsSetAt(es, array, 1, MBApi.jsStringW(es, "x"));
            var room = MBApi.jsEmptyObject(es);
            MBApi.jsSet(es, room, "theme", MBApi.jsStringW(es, "chat"));
            MBApi.jsSet(es, room, "ratio", MBApi.jsDouble(2.5));
            var values = new JsValue[]
            {
                MBApi.jsNull(), MBApi.jsInt(42), MBApi.jsDouble(1.5), MBApi.jsStringW(es, "it's"),
                MBApi.jsBoolean(true), array, function, room
            };

            // ToObjects makes the argument list that the JCE serializer writes.
            var call = new JavascriptRpcCall { Caller = "nimonative", Name = "f", Args = JsValueTranslator.ToObjects(es, values) };
            // This is the wire step: encoding to bytes and decoding them back.
            var received = JceSerializer.FromBytes<JavascriptRpcCall>(JceSerializer.ToBytes(call));
            var back = JsValueTranslator.ToValues(es, received.Args);

            Assert.Equal(jsType.NULL, MBApi.jsTypeOf(back[0]));
            Assert.Equal(42, MBApi.jsToDouble(es, back[1]));
            Assert.Equal(1.5, MBApi.jsToDouble(es, back[2]));
            Assert.Equal("it's", Text(es, back[3]));
            Assert.True(MBApi.jsToBoolean(es, back[4]));
            // The array converts back to plain objects, with 7 as an int and "x" as a string.
            Assert.Equal(new object[] { 7, "x" }, JsValueTranslator.ToObject(es, back[5]));
            // The function comes back as the very same value handle.
            Assert.Equal((long)function, (long)back[6]);
            Assert.Equal("chat", Text(es, MBApi.jsGet(es, back[7], "theme")));
            Assert.Equal(2.5, MBApi.jsToDouble(es, MBApi.jsGet(es, back[7], "ratio")));
        }

        /// <summary>
        /// Reads a script string through a temporary UTF-16 buffer.
        /// </summary>
        static string Text(IntPtr es, long value) => Marshal.PtrToStringUni(MBApi.jsToTempStringW(es, value));
    }
}
