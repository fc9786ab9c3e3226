/*
 * Carries the result of a send: a status, a MessageNotice, reason, retTime, the string illWord, a
 * limit time and a code, under tags 0 to 6. WriteTo and ReadFrom share those tags in field order,
 * and Display prints each by property name.
 */
namespace Syvolio {
    using Wup.Jce;
    
    
    public sealed class SendMessageRsp : JceStruct {
        
        /// <summary>
        /// iStatus, reason and iCode are three separate ints on tags 0, 2 and 6; this class neither
        /// combines nor checks them.
        /// </summary>
        private int _iStatus;
        
        private MessageNotice __tNotice;
        
        private int _reason;
        
        /// <summary>
        /// retTime and iLimitTime are plain ints on tags 3 and 5, with no unit applied here.
        /// </summary>
        private int _retTime;
        
        /// <summary>
        /// Tag 4, starting empty.
        /// </summary>
        private string _illWord = "";
        
        private int _iLimitTime;
        
        private int _iCode;
        
        public int iStatus {
            get {
                return this._iStatus;
            }
            set {
                this._iStatus = value;
            }
        }
        
        public MessageNotice tNotice {
            get {
                return this.__tNotice;
            }
            set {
                this.__tNotice = value;
            }
        }
        
        public int reason {
            get {
                return this._reason;
            }
            set {
                this._reason = value;
            }
        }
        
        public int retTime {
            get {
                return this._retTime;
            }
            set {
                this._retTime = value;
            }
        }
        
        public string illWord {
            get {
                return this._illWord;
            }
            set {
                this._illWord = value;
            }
        }
        
        public int iLimitTime {
            get {
                return this._iLimitTime;
            }
            set {
                this._iLimitTime = value;
            }
        }
        
        public int iCode {
            get {
                return this._iCode;
            }
            set {
                this._iCode = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._iStatus, 0);
            _os.Write(this.__tNotice, 1);
            _os.Write(this._reason, 2);
            _os.Write(this._retTime, 3);
            _os.Write(this._illWord, 4, false);
            _os.Write(this._iLimitTime, 5);
            _os.Write(this._iCode, 6);
        }
        
        /// <summary>
        /// A response without tag 1 leaves tNotice null on a fresh object, so code reading tNotice
        /// has to allow for null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this._iStatus = _is.Read(this._iStatus, 0, false);
            this.__tNotice = _is.Read(this.__tNotice, 1, false);
            this._reason = _is.Read(this._reason, 2, false);
            this._retTime = _is.Read(this._retTime, 3, false);
            this._illWord = _is.Read(this._illWord, 4, false);
            this._iLimitTime = _is.Read(this._iLimitTime, 5, false);
            this._iCode = _is.Read(this._iCode, 6, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._iStatus, "iStatus");
            _jd_1.Display(this.__tNotice, "tNotice");
            _jd_1.Display(this._reason, "reason");
            _jd_1.Display(this._retTime, "retTime");
            _jd_1.Display(this._illWord, "illWord");
            _jd_1.Display(this._iLimitTime, "iLimitTime");
            _jd_1.Display(this._iCode, "iCode");
        }
    }
}
