using System;
using System.Runtime.InteropServices;
using Zenterix.WebView.Core;

namespace Zenterix.WebView.Js
{
    /// <summary>
    /// Base of script objects written in .NET: the engine asks jsGetProperty for every property the
    /// script reads.
    /// </summary>
    public abstract class JsObject
    {
        /// <summary>
        /// Frees a data block made by NewData or JsValue.FunctionValue. Held statically, so it stays
        /// alive while the engine holds it.
        /// </summary>
        private static readonly jsFinalizeCallback FreeData = Marshal.FreeHGlobal;

        private readonly jsGetPropertyCallback _propertyGet;

        protected JsObject()
        {
            _propertyGet = (jsExecState, obj, propertyName) => jsGetProperty(jsExecState, obj, propertyName);
        }

        /// <summary>
        /// The type name the engine shows for this object.
        /// </summary>
        protected virtual string toString()
        {
            return GetType().Name;
        }

        public virtual JsValue jsGetProperty(IntPtr jsExecState, JsValue obj, string propertyName)
        {
            return JsValue.UndefinedValue();
        }

        /// <summary>
        /// Describes this object to the engine in a new native block, which the engine frees
        /// through finalize once the script value is gone.
        /// </summary>
        internal IntPtr NewData()
        {
            var data = new jsData
            {
                typeName = toString(),
                propertyGet = _propertyGet,
                finalize = FreeData
            };
            var dataPtr = Marshal.AllocHGlobal(Marshal.SizeOf<jsData>());
            Marshal.StructureToPtr(data, dataPtr, false);
            return dataPtr;
        }
    }
}
