using System;
using System.Runtime.InteropServices;
using Zenterix.WebView.Core;

namespace Zenterix.WebView.Js
{
    /// <summary>
    /// A script value of the engine, held by its handle; converts to and from the handle the
    /// engine calls take.
    /// </summary>
    public struct JsValue
    {
        private readonly long _handle;

        public JsValue(long handle)
        {
            _handle = handle;
        }

        public static implicit operator long(JsValue value)
        {
            return value._handle;
        }

        public static implicit operator JsValue(long handle)
        {
            return new JsValue(handle);
        }

        public static JsValue UndefinedValue()
        {
            return MBApi.jsUndefined();
        }

        /// <summary>
        /// The calling script gets an error with this message; the value returned is what the call
        /// itself gives back.
        /// </summary>
        public static JsValue ThrowException(IntPtr jsExecState, string message)
        {
            return MBApi.jsThrowException(jsExecState, message);
        }

        public static JsValue ObjectValue(IntPtr jsExecState, JsObject jsObject)
        {
            return MBApi.jsObject(jsExecState, jsObject.NewData());
        }

        /// <summary>
        /// The engine hands the data block to the function's finalize, which frees it, so every
        /// value gets its own copy.
        /// </summary>
        public static JsValue FunctionValue(IntPtr jsExecState, JsFunctionValue functionValue)
        {
            var data = Marshal.AllocHGlobal(Marshal.SizeOf<jsData>());
            Marshal.StructureToPtr(functionValue.Data, data, false);
            return MBApi.jsFunction(jsExecState, data);
        }

        public static void SetGlobal(IntPtr jsExecState, string name, JsValue value)
        {
            MBApi.jsSetGlobal(jsExecState, name, value);
        }

        public JsValue Call(IntPtr jsExecState, JsValue thisObject, JsValue[] args)
        {
            var values = Array.ConvertAll(args ?? new JsValue[0], arg => (long)arg);
            return MBApi.jsCall(jsExecState, this, thisObject, values, values.Length);
        }
    }

    /// <summary>
    /// A script function written in .NET: the arguments come in as script values and the result
    /// goes back as one.
    /// </summary>
    public delegate JsValue JsCallAsFunction(IntPtr jsExecState, JsValue obj, JsValue[] args);
}
