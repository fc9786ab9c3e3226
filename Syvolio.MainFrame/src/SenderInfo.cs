/*
 * Identifies a sender by a 64-bit uid, a nickname and an int gender, serialized under tags 0, 1
 * and 2 and printed by Display under the property names.
 */
namespace Syvolio {
    using Wup.Jce;
    
    
    public sealed class SenderInfo : JceStruct {
        
        private long _lUid;
        
        private string _sNickName = "";
        
        private int _iGender;
        
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        
        public string sNickName {
            get {
                return this._sNickName;
            }
            set {
                this._sNickName = value;
            }
        }
        
        public int iGender {
            get {
                return this._iGender;
            }
            set {
                this._iGender = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._lUid, 0);
            _os.Write(this._sNickName, 1, false);
            _os.Write(this._iGender, 2);
        }
        
        /// <summary>
        /// Missing tags keep current values: a fresh object read from a stream with none of the
        /// three tags stays at uid 0, an empty nickname and gender 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this._lUid = _is.Read(this._lUid, 0, false);
            this._sNickName = _is.Read(this._sNickName, 1, false);
            this._iGender = _is.Read(this._iGender, 2, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._lUid, "lUid");
            _jd_1.Display(this._sNickName, "sNickName");
            _jd_1.Display(this._iGender, "iGender");
        }
    }
}
