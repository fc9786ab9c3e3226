/*
 * Asks for navigation to Url, with the force-load flag at Jce tag 0 and the URL at tag 1. This is
 * the reverse of the order NavigateEventArgs uses.
 */
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class NavigateToUrlArgs : EventMessageArgs
    {
        public bool IsForceLoad { get; set; }

        public string Url { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(IsForceLoad, 0);
            _os.Write(Url, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            IsForceLoad = _is.Read(IsForceLoad, 0, true);
            Url = _is.Read(Url, 1, true);
        }
    }
}
