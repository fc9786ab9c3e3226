/*
 * Carries four strings for one prop resource, an icon and Android, iOS and web sources, serialized
 * under tags 0 to 3 in field order. WriteTo and ReadFrom share those tags, Display prints each
 * string by property name, and PropsItem holds two instances under its tags 10 and 11.
 */
namespace Syvolio {
    using Wup.Jce;
    
    
    public sealed class PropsResource : JceStruct {
        
        /// <summary>
        /// All four strings start empty, so a resource that is never read or set writes empty
        /// strings rather than nulls.
        /// </summary>
        private string _sIcon = "";
        
        private string _sAndroidSource = "";
        
        private string _sIosSource = "";
        
        private string _sWebSource = "";
        
        public string sIcon {
            get {
                return this._sIcon;
            }
            set {
                this._sIcon = value;
            }
        }
        
        public string sAndroidSource {
            get {
                return this._sAndroidSource;
            }
            set {
                this._sAndroidSource = value;
            }
        }
        
        public string sIosSource {
            get {
                return this._sIosSource;
            }
            set {
                this._sIosSource = value;
            }
        }
        
        public string sWebSource {
            get {
                return this._sWebSource;
            }
            set {
                this._sWebSource = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._sIcon, 0, false);
            _os.Write(this._sAndroidSource, 1, false);
            _os.Write(this._sIosSource, 2, false);
            _os.Write(this._sWebSource, 3, false);
        }
        
        /// <summary>
        /// A tag missing from the stream keeps the current string, so a fresh object read from a
        /// stream without tag 3 keeps an empty web source.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this._sIcon = _is.Read(this._sIcon, 0, false);
            this._sAndroidSource = _is.Read(this._sAndroidSource, 1, false);
            this._sIosSource = _is.Read(this._sIosSource, 2, false);
            this._sWebSource = _is.Read(this._sWebSource, 3, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._sIcon, "sIcon");
            _jd_1.Display(this._sAndroidSource, "sAndroidSource");
            _jd_1.Display(this._sIosSource, "sIosSource");
            _jd_1.Display(this._sWebSource, "sWebSource");
        }
    }
}
