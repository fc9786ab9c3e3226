// Stand-in for the WUP/TUP request packet of the JCE codec: a RequestPacket struct (version,
// request id, servant, function, named attributes, status) behind a 4-byte big-endian length.
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Wup
{
    public enum QGeneralReply
    {
        GR_OK = 0,
        GR_FAIL = -1,
    }

    public class UniPacket
    {
        public const string ResultCodeKey = "STATUS_RESULT_CODE";

        private Dictionary<string, byte[]> _data = new Dictionary<string, byte[]>();
        private Dictionary<string, string> _status = new Dictionary<string, string>();

        public short Version { get; set; } = 3;

        public int RequestId { get; set; }

        public string ServantName { get; set; } = "";

        public string FuncName { get; set; } = "";

        /// <summary>The server's return code, carried in the packet's status.</summary>
        public int RetCode
        {
            get { return _status.TryGetValue(ResultCodeKey, out string s) && int.TryParse(s, out int n) ? n : 0; }
            set { _status[ResultCodeKey] = value.ToString(); }
        }

        public void Put(string name, JceStruct value)
        {
            JceOutputStream os = new JceOutputStream();
            os.Write(value, 0);
            _data[name] = os.toByteArray();
        }

        public T Get<T>(string name) where T : JceStruct, new()
        {
            if (!_data.TryGetValue(name, out byte[] bytes))
            {
                return null;
            }
            return new JceInputStream(bytes).Read(new T(), 0, true);
        }

        public byte[] Encode()
        {
            JceOutputStream body = new JceOutputStream();
            body.Write(_data, 0);
            JceOutputStream os = new JceOutputStream();
            os.Write((long)Version, 1);
            os.Write(0, 2);
            os.Write(0, 3);
            os.Write(RequestId, 4);
            os.Write(ServantName, 5);
            os.Write(FuncName, 6);
            os.Write(body.toByteArray(), 7);
            os.Write(0, 8);
            os.Write(new Dictionary<string, string>(), 9);
            os.Write(_status, 10);
            byte[] packet = os.toByteArray();
            byte[] r = new byte[packet.Length + 4];
            int len = r.Length;
            r[0] = (byte)(len >> 24);
            r[1] = (byte)(len >> 16);
            r[2] = (byte)(len >> 8);
            r[3] = (byte)len;
            Array.Copy(packet, 0, r, 4, packet.Length);
            return r;
        }

        public void Decode(byte[] data, int offset)
        {
            JceInputStream _is = new JceInputStream(data, offset + 4);
            Version = _is.Read(Version, 1, false);
            RequestId = _is.Read(RequestId, 4, false);
            ServantName = _is.Read(ServantName, 5, false);
            FuncName = _is.Read(FuncName, 6, false);
            byte[] body = _is.Read(new byte[0], 7, false);
            _status = _is.Read(new Dictionary<string, string>(), 10, false);
            _data = new JceInputStream(body).Read(new Dictionary<string, byte[]>(), 0, false);
        }
    }
}
