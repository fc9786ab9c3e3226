/*
 * Turns a property description into a value the script engine can hold, for one external object.
 * Plain values and object values go through JsValueTranslator. Function properties become callable
 * values: when script runs one, the call is packed into a JavascriptRpcCall and handed to the
 * owning object's OnFunctionCallEvent. Each function wrapper is built once per property name and
 * then reused from a cache.
 */
using System;
using System.Collections.Generic;
using Zenterix.WebView.Core;
using Zenterix.WebView.Js;
using Syvolio.IPC.WebView.Js;

namespace BelvaTra.WebView.Js
{
    internal class JsPropertyInfoUtil
    {
        private readonly JsExternalObject _externalObject;
        /// <summary>
        /// Cache keyed by property name; it keeps each JsFunctionValue, and the delegate it holds,
        /// referenced for as long as this object lives.
        /// </summary>
        private readonly IDictionary<string, JsFunctionValue> _functionPropertyValues = new Dictionary<string, JsFunctionValue>();

        public JsPropertyInfoUtil(JsExternalObject externalObject)
        {
            _externalObject = externalObject;
        }

        public JsValue ToValue(IntPtr jsExecState, string propertyName, JsObjectPropertyInfo propertyInfo)
        {
            switch (propertyInfo.PropertyType)
            {
                case JsObjectPropertyType.Undefined:
                    return JsValue.UndefinedValue();

                case JsObjectPropertyType.Value:
                case JsObjectPropertyType.CSharpObject:
                    return JsValueTranslator.ToValue(jsExecState, propertyInfo.PropertyValue);

                case JsObjectPropertyType.Function:
                    // The first lookup of a name, e.g. "open", stores a new wrapper; every later
                    // lookup of "open" returns that same instance.
                    var funcValue = !_functionPropertyValues.ContainsKey(propertyName)
                        ? (_functionPropertyValues[propertyName] = new JsFunctionValue {Function = GetInvokeFunction(propertyName)})
                        : _functionPropertyValues[propertyName];

                    return JsValue.FunctionValue(jsExecState, funcValue);

                // Any property type not listed above reads as undefined, the same as Undefined.
                default:
                    return JsValue.UndefinedValue();
            }
        }

        private JsCallAsFunction GetInvokeFunction(string propertyName)
        {
            return (state, o, args) =>
            {
                try
                {
                    // With no handler attached, the call yields undefined rather than a script
                    // error.
                    if (_externalObject?.OnFunctionCallEvent == null)
                    {
                        return JsValue.UndefinedValue();
                    }

                    var rpcCall = new JavascriptRpcCall
                    {
                        Caller = _externalObject?.ObjectName,
                        JsExecState = state,
                        Name = propertyName,
                        Args = JsValueTranslator.ToObjects(state, args)
                    };

                    // A false handler result becomes a script exception naming the function; true
                    // returns whatever GetReturnValue builds from the call record.
                    return _externalObject.OnFunctionCallEvent(rpcCall)
                        ? rpcCall.GetReturnValue()
                        : JsValue.ThrowException(state, $"Invoke Function [{propertyName}] failed!");
                }
                catch (Exception e)
                {
                    // Any managed exception, including one from argument conversion, is raised in
                    // script as an exception carrying its message.
                    return JsValue.ThrowException(state, e.Message);
                }
            };
        }
    }
}
