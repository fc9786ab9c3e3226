/*
 * Script call record that also carries the engine exec state, so its result can be turned back
 * into a script value.
 */
using System;
using Syvolio.IPC.WebView.Js;

namespace Zenterix.WebView.Js
{
    public class JavascriptRpcCall: RpcCall
    {
        public IntPtr JsExecState { get; set; }

        public JsValue GetReturnValue()
        {
            // A non-empty Exception string wins over RetValue and becomes a script exception.
            if (!string.IsNullOrEmpty(Exception))
            {
                return JsValue.ThrowException(JsExecState, Exception);
            }

            return JsValueTranslator.ToValue(JsExecState, RetValue);
        }
    }
}
