/*
 * Wraps a single value of type T as a Jce struct at tag 0, read as optional. Read failures are
 * logged instead of thrown and leave Object as it was.
 */
using Log = BelvaTra.Log.Logging;
using System;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Jce
{
    public class SimpleJceObject<T> : JceStruct
    {
        public T Object { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(Object, 0);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            try
            {
                Object = inputStream.Read(Object, 0, false);
            }
            catch (Exception e)
            {
                Log.Impl.Exception($"Read Simple Jce From Stream Failed! exception=>{e}");
            }
        }

        public static SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T> {Object = obj};
        }
    }
}
