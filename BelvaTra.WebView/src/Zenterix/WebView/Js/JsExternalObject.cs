/*
 * Script-visible global object: SetGlobalObject registers it under ObjectName in a webview's
 * global exec state, and UnsetGlobalObject replaces that global with undefined. Any property read
 * from script returns a function, built once per name and cached. Calling it packs the name,
 * arguments and ObjectName into a JavascriptRpcCall for OnFunctionCallEvent. If the handler
 * returns false or throws, script sees an exception; if no handler is attached, the call returns
 * undefined.
 */
using System;
using System.Collections.Generic;
using Zenterix.WebView.Core;
using BelvaTra.Log;
using BelvaTra.WebView.Js;
using Syvolio.IPC.WebView.Js;

namespace Zenterix.WebView.Js
{
    public class JsExternalObject : JsObject
    {
        /// <summary>
        /// Must be set before SetGlobalObject, since it is both the global's name and the Caller of
        /// every call.
        /// </summary>
        public string ObjectName { get; set; }
        public delegate bool OnFunctionCall(JavascriptRpcCall javascriptRpcCall);
        /// <summary>
        /// A true return means the call was handled and the record holds its result or error.
        /// </summary>
        public OnFunctionCall OnFunctionCallEvent;

        /// <summary>
        /// Cache of function wrappers by property name; reading "save" twice returns the same
        /// wrapper.
        /// </summary>
        private readonly IDictionary<String, JsFunctionValue> _mFunctionValues = new Dictionary<string, JsFunctionValue>();
        private readonly JsPropertyInfoUtil _propertyInfoUtil;
        public JsExternalObject()
        {
            _propertyInfoUtil = new JsPropertyInfoUtil(this);
        }

        public bool SetGlobalObject(IntPtr webViewHandle)
        {
            // A zero exec state means no global context was returned, so the method reports false
            // without registering anything.
            var es = MBApi.wkeGlobalExec(webViewHandle);
            if (es == IntPtr.Zero)
            {
                return false;
            }

            var obj = JsValue.ObjectValue(es, this);
            JsValue.SetGlobal(es, ObjectName, obj);
            return true;
        }

        public bool UnsetGlobalObject(IntPtr webViewHandle)
        {
            var es = MBApi.wkeGlobalExec(webViewHandle);
            if (es == IntPtr.Zero)
            {
                return false;
            }

            JsValue.SetGlobal(es, ObjectName, JsValue.UndefinedValue());
            return true;
        }

        protected override string toString()
        {
            return ObjectName;
        }


        /// <summary>
        /// The base answer is undefined for every name; RpcJsExternalObject overrides it to ask its
        /// host.
        /// </summary>
        public virtual JsObjectPropertyInfo GetPropertyInfo(string propertyName)
        {
            return JsObjectPropertyInfo.UndefinedProperty;
        }
        

        private JsCallAsFunction GetInvokeFunction(string propertyName)
        {
            return (state, o, args) =>
            {
                try
                {
                    if (OnFunctionCallEvent == null)
                    {
                        return JsValue.UndefinedValue();
                    }

                    var rpcCall = new JavascriptRpcCall
                    {
                        Caller = ObjectName,
                        JsExecState = state,
                        Name = propertyName,
                        Args = JsValueTranslator.ToObjects(state, args)
                    };

                    return OnFunctionCallEvent(rpcCall)
                        ? rpcCall.GetReturnValue()
                        : JsValue.ThrowException(state, $"Invoke Function [{propertyName}] failed!");
                }
                catch (Exception e)
                {
                    // Unlike the copy in JsPropertyInfoUtil, this one logs the full exception
                    // before passing its message to script.
                    Logging.Impl.Exception($"Invoke JsExternal Object Function Failed! exception=>{e}");
                    return JsValue.ThrowException(state, e.Message);
                }
            };
        }

        /// <summary>
        /// Every name, even one the handler does not know, yields a callable function; whether the
        /// call succeeds is decided only when the handler runs.
        /// </summary>
        public override JsValue jsGetProperty(IntPtr jsExecState, JsValue obj, string propertyName)
        {
            var funcValue = !_mFunctionValues.ContainsKey(propertyName)
                        ? (_mFunctionValues[propertyName] = new JsFunctionValue { Function = GetInvokeFunction(propertyName) })
                        : _mFunctionValues[propertyName];

            return JsValue.FunctionValue(jsExecState, funcValue);
        }
    }
}
