/*
 * Carries the URL of a navigation and a flag for cancelling it on Jce tags 0 and 1, and reads both
 * back from the same tags.
 */
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class NavigateEventArgs : EventMessageArgs
    {
        public string Url { get; set; }

        public bool CancelNavigate { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Url, 0, false);
            _os.Write(CancelNavigate, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Url = _is.Read(Url, 0, true);
            CancelNavigate = _is.Read(CancelNavigate, 1, true);
        }
    }
}
