/*
 * Encodes values as pairs of a type code and a value, at consecutive tags counting up from the
 * start index, so the typed reader can decode them one by one in the same order. _mIndex is the
 * only state, and every write advances it, so the calls must match the order in which the reader
 * reads. GetBytes returns the stream contents once all values are written.
 */
using Newtonsoft.Json;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Js;
using Syvolio.IPC.WebView.Util;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Jce
{
    /// <summary>
    /// Mirror of the typed reader; the numeric codes written here must match the reader's enum
    /// values.
    /// </summary>
    public class JceTypedWriter
    {
        /// <summary>
        /// Holds the next free tag. A null uses one tag, and every other value uses two, e.g.
        /// starting at 0, Next(5) takes tags 0 and 1 and Next(null) takes tag 2.
        /// </summary>
        private int _mIndex;
        private readonly JceOutputStream _mOutputStream;

        public JceTypedWriter(JceOutputStream outputStream, int index = 0)
        {
            _mOutputStream = outputStream;
            _mIndex = index;
        }

        public void Next(object obj)
        {
            switch (obj)
            {
                case null:
                    // There is no value tag here, so the reader must not expect a second tag after
                    // the Null code.
                    _mOutputStream.Write((int) JsExecuteRetType.Null, _mIndex++);
                    return;
                case int intValue:
                    _mOutputStream.Write((int) JsExecuteRetType.Number, _mIndex++);
                    _mOutputStream.Write(intValue, _mIndex++);
                    return;
                case string stringValue:
                    _mOutputStream.Write((int) JsExecuteRetType.String, _mIndex++);
                    _mOutputStream.Write(stringValue, _mIndex++, false);
                    return;
                case bool boolValue:
                    _mOutputStream.Write((int) JsExecuteRetType.Boolean, _mIndex++);
                    _mOutputStream.Write(boolValue, _mIndex++);
                    return;
                case JsFunction function:
                    _mOutputStream.Write((int) JsExecuteRetType.JsFunction, _mIndex++);
                    // Only the function's id crosses the process boundary, not the function
                    // itself.
                    _mOutputStream.Write(function.InternalFunctionId, _mIndex++);
                    return;
                default:
                    // Anything not matched above, including long and double, is sent as JSON text.
                    _mOutputStream.Write((int) JsExecuteRetType.JsonObject, _mIndex++);
                    _mOutputStream.Write(JsonConvert.SerializeObject(obj, Formatting.None, WebViewJson.Settings), _mIndex++, false);
                    return;
            }
        }

        public void WriteAll(object[] objects)
        {
            // A null array is written as an empty one, so the reader gets zero items, not null.
            _mOutputStream.Write((int) JsExecuteRetType.Array, _mIndex++);
            if (objects == null)
            {
                // The count is 0 and no items follow.
                _mOutputStream.Write(0, _mIndex++);
                return;
            }

            // For example, WriteAll(new object[]{1, "a"}) from tag 0 writes the Array code at 0
            // and the count 2 at 1, then 1 at tags 2 and 3 and "a" at tags 4 and 5.
            _mOutputStream.Write(objects.Length, _mIndex++);
            foreach (var obj in objects) Next(obj);
        }

        public byte[] GetBytes()
        {
            return _mOutputStream.toByteArray();
        }
    }
}
