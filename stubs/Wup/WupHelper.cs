// Stand-in for the codec's helpers: struct <-> bytes and struct <-> request packet, called both
// as extension methods and statically.
using System;
using Wup.Jce;

namespace Wup
{
    public static class WupHelper
    {
        public const string RequestName = "tReq";
        public const string ResponseName = "tRsp";

        public static byte[] RespToBytes(this JceStruct st)
        {
            JceOutputStream os = new JceOutputStream();
            st.WriteTo(os);
            return os.toByteArray();
        }

        /// <summary>Null when the bytes are missing or do not decode.</summary>
        public static T ByteToResp<T>(this byte[] data) where T : JceStruct, new()
        {
            if (data == null)
            {
                return null;
            }
            try
            {
                T t = new T();
                t.ReadFrom(new JceInputStream(data));
                return t;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static UniPacket MakeupPacket(this JceStruct req, string servant, string func)
        {
            UniPacket pack = new UniPacket
            {
                ServantName = servant,
                FuncName = func
            };
            pack.Put(RequestName, req);
            return pack;
        }

        /// <summary>Null when there is no packet or no decodable response in it.</summary>
        public static T PacketToResp<T>(this UniPacket pack) where T : JceStruct, new()
        {
            if (pack == null)
            {
                return null;
            }
            try
            {
                return pack.Get<T>(ResponseName);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
