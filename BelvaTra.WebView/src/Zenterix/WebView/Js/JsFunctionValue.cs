/*
 * Holds the native jsData block for a script function. The constructor sets the type name and
 * finalizer. Assigning Function wraps a managed callback, so each engine call first gathers its
 * arguments into a JsValue array.
 */
using System;
using System.Runtime.InteropServices;
using Zenterix.WebView.Core;
using BelvaTra.Log;

namespace Zenterix.WebView.Js
{
    public class JsFunctionValue
    {
        public jsData Data;

        public JsCallAsFunction Function
        {
            set
            {
                // The property has only a setter; each assignment replaces the callback stored in
                // Data.
                Data.callAsFunction = GetCallbackFunction(value);
            }
        }

        /**
        * 创建一个函数或方法(类型为'function')
        */
        public JsFunctionValue()
        {
            Data.typeName = "function";
            Data.finalize = JsFinalize;
        }

        private static jsCallAsFunctionCallback GetCallbackFunction(JsCallAsFunction functionCallback)
        {
            return (es, obj, args, argCount) =>
            {
                try
                {
                    // With argCount 3, jsArg is read for indexes 0, 1 and 2.
                    var jsargs = new JsValue[argCount];
                    for (var i = 0; i < argCount; i++)
                    {
                        jsargs[i] = MBApi.jsArg(es, i);
                    }

                    return functionCallback(es, obj, jsargs);
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and undefined is returned, so none crosses back into
                    // the engine.
                    Logging.Impl.Exception($"Invoke Javascript Callback Failed! exception=>{ex}");
                    return JsValue.UndefinedValue();
                }
            };
        }

        private static void JsFinalize(IntPtr data)
        {
            Marshal.FreeHGlobal(data);
        }
    }
}
