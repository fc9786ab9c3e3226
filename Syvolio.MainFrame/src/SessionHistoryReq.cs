/*
 * Pairs a UserId with a sync key string, serialized under tags 0 and 1 and printed by Display
 * under the property names.
 */
namespace Syvolio {
    using Wup.Jce;
    
    
    public sealed class SessionHistoryReq : JceStruct {
        
        private UserId __tUserId;
        
        /// <summary>
        /// Starts empty; ReadFrom keeps the current key when tag 1 is absent, while tUserId stays
        /// null on a fresh object without tag 0.
        /// </summary>
        private string _sSyncKey = "";
        
        public UserId tUserId {
            get {
                return this.__tUserId;
            }
            set {
                this.__tUserId = value;
            }
        }
        
        public string sSyncKey {
            get {
                return this._sSyncKey;
            }
            set {
                this._sSyncKey = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.__tUserId, 0);
            _os.Write(this._sSyncKey, 1, false);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.__tUserId = _is.Read(this.__tUserId, 0, false);
            this._sSyncKey = _is.Read(this._sSyncKey, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this.__tUserId, "tUserId");
            _jd_1.Display(this._sSyncKey, "sSyncKey");
        }
    }
}
