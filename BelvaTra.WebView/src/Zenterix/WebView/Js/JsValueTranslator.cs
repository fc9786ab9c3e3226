/*
 * Converts values between the script engine's JsValue handles and .NET objects in both directions,
 * recursing through arrays and objects so nested data keeps its shape. ToObject asks MBApi for a
 * value's type and reads it with the matching MBApi call. ToValue picks a branch by the .NET type
 * and builds the script value with MBApi. Both directions pass the same jsExecState to every
 * nested call. A script function makes the round trip unchanged, because only its handle is
 * stored. ToObjects and ToValues map whole argument lists and treat a null list as empty.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using Syvolio.IPC.WebView.Js;
using Zenterix.WebView.Core;

namespace Zenterix.WebView.Js
{
    /// <summary>
    /// Turns script values into the .NET values an RpcCall carries and back. The kinds match the
    /// typed Jce writer: null, int, string, bool, arrays as object[], script functions as a
    /// JsFunction holding the function's handle, and objects as JSON (JObject).
    /// </summary>
    public static class JsValueTranslator
    {
        /// <summary>
        /// Returns int, double, string, bool, object[], JsFunction, JObject or null; a JsValue
        /// appears in the result only inside a JsFunction.
        /// </summary>
        public static object ToObject(IntPtr jsExecState, JsValue value)
        {
            switch (MBApi.jsTypeOf(value))
            {
                case jsType.NUMBER:
                    // Whole numbers in the int range travel as int, all others as double.
                    var number = MBApi.jsToDouble(jsExecState, value);
                    // For example, 3.0 becomes int 3, 2.5 stays double, and 3e9 stays double
                    // because it is above int.MaxValue. NaN fails the Floor test and infinity
                    // fails the range test, so both stay double, while -0.0 passes both and comes
                    // out as int 0.
                    if (Math.Floor(number) == number && number >= int.MinValue && number <= int.MaxValue)
                    {
                        return (int)number;
                    }
                    return number;
                case jsType.STRING:
                    // Marshal copies the characters into a managed string, so the result does not
                    // depend on the temporary buffer afterwards.
                    return Marshal.PtrToStringUni(MBApi.jsToTempStringW(jsExecState, value));
                case jsType.BOOLEAN:
                    return MBApi.jsToBoolean(jsExecState, value);
                case jsType.ARRAY:
                    // An empty script array gives an empty object[]; each element goes through
                    // this same method, so nested arrays become nested object[].
                    var items = new object[MBApi.jsGetLength(jsExecState, value)];
                    for (var i = 0; i < items.Length; i++)
                    {
                        items[i] = ToObject(jsExecState, MBApi.jsGetAt(jsExecState, value, i));
                    }
                    return items;
                case jsType.FUNCTION:
                    // The handle comes back in a CallId call, which calls this function.
                    return new JsFunction { InternalFunctionId = value };
                case jsType.OBJECT:
                    var jsonObject = new JObject();
                    // The jsKeys struct's keys field points at an array of pointers, one per
                    // property name; each name is read as UTF-8 at offset i times the pointer
                    // size.
                    var keys = Marshal.PtrToStructure<jsKeys>(MBApi.jsGetKeys(jsExecState, value));
                    for (var i = 0; i < keys.length; i++)
                    {
                        var key = Marshal.PtrToStringUTF8(Marshal.ReadIntPtr(keys.keys, i * IntPtr.Size));
                        var property = ToObject(jsExecState, MBApi.jsGet(jsExecState, value, key));
                        // A null property is stored as an explicit JSON null so the key stays in
                        // the object; other results, including object[] and nested JObject, are
                        // wrapped by JToken.FromObject.
                        jsonObject[key] = property == null ? JValue.CreateNull() : JToken.FromObject(property);
                    }
                    return jsonObject;
                default:
                    // undefined and null
                    return null;
            }
        }

        public static object[] ToObjects(IntPtr jsExecState, JsValue[] values)
        {
            return Array.ConvertAll(values ?? new JsValue[0], value => ToObject(jsExecState, value));
        }

        /// <summary>
        /// Also takes what the typed Jce reader gives for JSON (JToken), other numbers, and any
        /// other .NET object by its JSON form.
        /// </summary>
        public static JsValue ToValue(IntPtr jsExecState, object obj)
        {
            // Case order matters: string, JValue and JObject are all IEnumerable, so each must be
            // tested before the IEnumerable case or it would be sent as an array.
            switch (obj)
            {
                case null:
                    return MBApi.jsNull();
                case int intValue:
                    return MBApi.jsInt(intValue);
                case bool boolValue:
                    return MBApi.jsBoolean(boolValue);
                case string stringValue:
                    return MBApi.jsStringW(jsExecState, stringValue);
                case JsFunction function:
                    return new JsValue(function.InternalFunctionId);
                case JValue jsonValue:
                    // Only plain values are unwrapped and converted again. Newtonsoft keeps JSON
                    // integers as long, so they reach the default branch and go out as doubles.
                    // Other values, such as dates or GUIDs, go out as their invariant-culture
                    // text.
                    return jsonValue.Value == null || jsonValue.Value is string || jsonValue.Value is bool || IsNumber(jsonValue.Value)
                        ? ToValue(jsExecState, jsonValue.Value)
                        : MBApi.jsStringW(jsExecState, jsonValue.ToString(CultureInfo.InvariantCulture));
                case JObject jsonObject:
                    var jsObject = MBApi.jsEmptyObject(jsExecState);
                    foreach (var property in jsonObject.Properties())
                    {
                        MBApi.jsSet(jsExecState, jsObject, property.Name, ToValue(jsExecState, property.Value));
                    }
                    return jsObject;
                // Covers object[], JArray and lists. A dictionary also lands here and becomes an
                // array of its entries, not an object.
                case IEnumerable items:
                    var jsArray = MBApi.jsEmptyArray(jsExecState);
                    var index = 0;
                    foreach (var item in items)
                    {
                        MBApi.jsSetAt(jsExecState, jsArray, index++, ToValue(jsExecState, item));
                    }
                    return jsArray;
                default:
                    // Numbers other than int go out as doubles, enums included, since an enum
                    // reports its underlying type code. Anything else is turned into JSON and sent
                    // through this method again.
                    return IsNumber(obj)
                        ? MBApi.jsDouble(Convert.ToDouble(obj, CultureInfo.InvariantCulture))
                        : ToValue(jsExecState, JToken.FromObject(obj));
            }
        }

        public static JsValue[] ToValues(IntPtr jsExecState, object[] objects)
        {
            return Array.ConvertAll(objects ?? new object[0], obj => ToValue(jsExecState, obj));
        }

        private static bool IsNumber(object obj)
        {
            var typeCode = Convert.GetTypeCode(obj);
            // TypeCode SByte through Decimal are the integer and floating types; Char and Boolean
            // fall outside the range, so a char ends up sent as text.
            return typeCode >= TypeCode.SByte && typeCode <= TypeCode.Decimal;
        }
    }
}
