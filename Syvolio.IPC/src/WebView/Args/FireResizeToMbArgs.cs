/*
 * Carries a new width and height as Jce tags 0 and 1, and reads them back from the same tags.
 */
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class FireResizeToMbArgs : EventMessageArgs
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Width, 0);
            _os.Write(Height, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Width = _is.Read(Width, 0, true);
            Height = _is.Read(Height, 1, true);
        }
    }
}
