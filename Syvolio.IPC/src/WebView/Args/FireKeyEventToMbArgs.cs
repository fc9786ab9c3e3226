/*
 * Serializes a key event (virtual key, flags and system-key bit) to Jce tags 0, 1 and 2, and reads
 * them back from the same tags in the same order.
 */
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class FireKeyEventToMbArgs : EventMessageArgs
    {
        public uint VirtualKey { get; set; }

        public uint Flags { get; set; }

        public bool SystemKey { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VirtualKey, 0);
            _os.Write(Flags, 1);
            _os.Write(SystemKey, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            VirtualKey = _is.Read(VirtualKey, 0, true);
            Flags = _is.Read(Flags, 1, true);
            SystemKey = _is.Read(SystemKey, 2, true);
        }
    }
}
