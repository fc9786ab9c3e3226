/*
 * Holds five display addresses, one named for web and four named by Adr or Ios together with
 * Vertical or Horizontal. It serializes them as strings under Jce tags 0 to 4 and prints them by
 * name in Display.
 */
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class OverlayEffect : JceStruct
    {
        private string _sWebUrl = "";
        private string _sAdrVerticalUrl = "";
        private string _sAdrHorizontalUrl = "";
        private string _sIosVerticalUrl = "";
        private string _sIosHorizontalUrl = "";
        public string sWebUrl { get { return _sWebUrl; } set{_sWebUrl = value; } }
        public string sAdrVerticalUrl { get { return _sAdrVerticalUrl; } set{_sAdrVerticalUrl = value; } }
        public string sAdrHorizontalUrl { get { return _sAdrHorizontalUrl; } set{_sAdrHorizontalUrl = value; } }
        public string sIosVerticalUrl { get { return _sIosVerticalUrl; } set{_sIosVerticalUrl = value; } }
        public string sIosHorizontalUrl { get { return _sIosHorizontalUrl; } set{_sIosHorizontalUrl = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            // All five values are strings, so a tag mismatch with ReadFrom would not fail to
            // decode. It would instead swap addresses between orientations or prefixes.
            _os.Write(sWebUrl, 0, false);
            _os.Write(sAdrVerticalUrl, 1, false);
            _os.Write(sAdrHorizontalUrl, 2, false);
            _os.Write(sIosVerticalUrl, 3, false);
            _os.Write(sIosHorizontalUrl, 4, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each string starts empty and stays empty if its tag is absent, since the current
            // value is the fallback. For example, a stream with only tag 0 yields a web address
            // and four empty strings.
            sWebUrl = _is.Read(sWebUrl, 0, false);
            sAdrVerticalUrl = _is.Read(sAdrVerticalUrl, 1, false);
            sAdrHorizontalUrl = _is.Read(sAdrHorizontalUrl, 2, false);
            sIosVerticalUrl = _is.Read(sIosVerticalUrl, 3, false);
            sIosHorizontalUrl = _is.Read(sIosHorizontalUrl, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer (_os, _level);
            _ds.Display(sWebUrl, "sWebUrl");
            _ds.Display(sAdrVerticalUrl, "sAdrVerticalUrl");
            _ds.Display(sAdrHorizontalUrl, "sAdrHorizontalUrl");
            _ds.Display(sIosVerticalUrl, "sIosVerticalUrl");
            _ds.Display(sIosHorizontalUrl, "sIosHorizontalUrl");
        }
    }
}
