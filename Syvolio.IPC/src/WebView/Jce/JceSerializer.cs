/*
 * Converts Jce structs to and from byte arrays and Base64 strings. Each method builds a fresh
 * stream and calls the struct's WriteTo or ReadFrom. Any exception is logged and turned into an
 * empty or null result, so callers must check the result instead of catching. The generic readers
 * need a parameterless constructor, while the Type-based reader creates its instance by
 * reflection.
 */
using System;
using Log = BelvaTra.Log.Logging;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Jce
{
    public class JceSerializer
    {
        public static string ToString<T>(T obj) where T : JceStruct
        {
            try
            {
                // A null object gives an empty string, the same result as a failure.
                if (obj == null) return "";
                var stream = new JceOutputStream();
                obj.WriteTo(stream);
                return Convert.ToBase64String(stream.toByteArray());
            }
            catch (Exception e)
            {
                Log.Impl.Exception($"translate object to string failed! obj=>{obj}, exception=>{e}");
                return "";
            }
        }

        public static T FromString<T>(string base64String) where T : JceStruct, new()
        {
            try
            {
                // Null or empty input returns null before decoding. Malformed Base64 throws inside
                // the try and also ends as null.
                if (string.IsNullOrEmpty(base64String)) return null;
                var stream = new JceInputStream(Convert.FromBase64String(base64String));
                var messageObj = new T();
                messageObj.ReadFrom(stream);
                return messageObj;
            }
            catch (Exception e)
            {
                Log.Impl.Exception($"translate string to object failed! data=>{base64String}, exception=>{e}");
                return null;
            }
        }

        public static JceStruct FromString(string base64String, Type jceStructType)
        {
            try
            {
                // Types not derived from JceStruct are refused before Activator runs. The type
                // must also have a public parameterless constructor, or CreateInstance throws into
                // the catch.
                if (string.IsNullOrEmpty(base64String) || !jceStructType.IsSubclassOf(typeof(JceStruct))) return null;
                var stream = new JceInputStream(Convert.FromBase64String(base64String));
                var messageObj = Activator.CreateInstance(jceStructType) as JceStruct;
                messageObj?.ReadFrom(stream);
                return messageObj;
            }
            catch (Exception e)
            {
                Log.Impl.Exception($"translate string to object by Type failed! data=>{base64String}, exception=>{e}");
                return null;
            }
        }

        public static byte[] ToBytes<T>(T obj) where T : JceStruct
        {
            // A null object gives an empty array, while a failed write gives null.
            if (obj == null) return new byte[0];

            try
            {
                var stream = new JceOutputStream();
                obj.WriteTo(stream);
                return stream.toByteArray();
            }
            catch (Exception e)
            {
                Log.Impl.Exception($"translate object to bytes failed! obj=>{obj}, exception=>{e}");
                return null;
            }
        }

        public static T FromBytes<T>(byte[] data) where T : JceStruct, new()
        {
            try
            {
                // Null or zero-length data returns null before any stream is built.
                if (data == null || data.Length == 0) return null;
                var stream = new JceInputStream(data);
                var messageObj = new T();
                messageObj.ReadFrom(stream);
                return messageObj;
            }
            catch (Exception e)
            {
                Log.Impl.Exception($"translate bytes to object failed! data=>{data}, exception=>{e}");
                return null;
            }
        }
    }
}
