/*
 * Reads a sequence of typed values from a Jce stream in which each value takes consecutive tags: a
 * type code first, then the value. One tag counter, starting at the constructor's index, advances
 * with every read. Arrays therefore share the same numbering, and values must be read in exactly
 * the order they were written.
 */
using System;
using System.Collections;
using Log = BelvaTra.Log.Logging;
using Newtonsoft.Json;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Js;
using Syvolio.IPC.WebView.Util;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Jce
{
    public class JceTypedReader
    {
        private int _mIndex;
        private readonly JceInputStream _mInputStream;

        public JceTypedReader(JceInputStream inputStream, int index = 0)
        {
            _mInputStream = inputStream;
            _mIndex = index;
        }

        /// <summary>
        /// Example: at index 0, a Number reads its code at tag 0 and the int at tag 1, leaving the
        /// counter at 2. Null and unknown codes use only the code tag and return null.
        /// </summary>
        public object Next()
        {
            var type = 0;
            type = _mInputStream.Read(type, _mIndex++, true);
            switch ((JsExecuteRetType) type)
            {
                case JsExecuteRetType.Number:
                    var intVal = 0;
                    return _mInputStream.Read(intVal, _mIndex++, true);
                case JsExecuteRetType.Boolean:
                    var boolVal = false;
                    return _mInputStream.Read(boolVal, _mIndex++, true);
                case JsExecuteRetType.String:
                    var stringVal = "";
                    return _mInputStream.Read(stringVal, _mIndex++, true);
                case JsExecuteRetType.Null:
                    return null;
                case JsExecuteRetType.Array:
                    // An array continues at the next tag with its item count, followed by each
                    // item as a typed pair.
                    return ReadAll();
                case JsExecuteRetType.JsonObject:
                    var objectJson = "";
                    objectJson = _mInputStream.Read(objectJson, _mIndex++, true);
                    // A JSON object travels as text and is parsed by Json.NET into a generic JSON
                    // token, not into a specific type.
                    return JsonConvert.DeserializeObject(objectJson);
                case JsExecuteRetType.JsFunction:
                    var function = new JsFunction();
                    function.InternalFunctionId = _mInputStream.Read(function.InternalFunctionId, _mIndex++, true);
                    return function;
                default:
                    return null;
            }
        }

        public object[] Read(int count)
        {
            var objectList = new ArrayList();
            for (var i = 0; i < count; i++) objectList.Add(Next());
            return objectList.ToArray();
        }

        public object[] ReadAll()
        {
            try
            {
                var itemCount = 0;
                itemCount = _mInputStream.Read(itemCount, _mIndex++, true);
                // A zero or negative count gives an empty array; a failed read is logged and gives
                // null.
                return itemCount > 0 ? Read(itemCount) : new object[0];
            }
            catch (Exception e)
            {
                Log.Impl.Exception($"Read All Typed Jce Structure Failed! exception=>{e}");
            }

            return null;
        }
    }
}
