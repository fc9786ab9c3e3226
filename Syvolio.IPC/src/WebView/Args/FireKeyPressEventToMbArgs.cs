/*
 * Serializes a key press given as a code string, with flags and a system-key bit, to Jce tags 0 to
 * 2. Reads use the same tags, so writer and reader must agree on the numbering.
 */
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class FireKeyPressEventToMbArgs : EventMessageArgs
    {
        public string Code { get; set; }

        public uint Flags { get; set; }

        public bool SystemKey { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Code, 0, false);
            _os.Write(Flags, 1);
            _os.Write(SystemKey, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Code = _is.Read(Code, 0, true);
            Flags = _is.Read(Flags, 1, true);
            SystemKey = _is.Read(SystemKey, 2, true);
        }
    }
}
