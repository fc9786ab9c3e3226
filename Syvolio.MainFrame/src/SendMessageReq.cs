/*
 * Carries a message sent into a room: a UserId, the room id, content text, a show mode, content
 * and bullet formats, a list of UidNickName entries, a pid, a nickname, a gender and a message
 * category. WriteTo and ReadFrom map these to tags 0 to 10 in field order, and Display prints each
 * by property name. The nested UserId, ContentFormat, BulletFormat and UidNickName values are
 * serialized through their own types.
 */
namespace Syvolio {
    using Wup.Jce;
    using System.Collections.Generic;
    
    
    public sealed class SendMessageReq : JceStruct {
        
        /// <summary>
        /// Tag 0; it starts null, unlike the string fields, which start empty.
        /// </summary>
        private UserId __user;
        
        private long _lRoomId;
        
        /// <summary>
        /// Tag 2, the message text, starting empty.
        /// </summary>
        private string _sContent = "";
        
        private int _iShowMode;
        
        /// <summary>
        /// tFormat and tBulletFormat sit on tags 4 and 5; both stay null until a caller sets them
        /// or ReadFrom finds their tags.
        /// </summary>
        private ContentFormat __tFormat;
        
        private BulletFormat __tBulletFormat;
        
        /// <summary>
        /// Tag 6, a list of UidNickName entries, null by default.
        /// </summary>
        private List<UidNickName> __vAtSomeone;
        
        /// <summary>
        /// Tag 7, a 64-bit value.
        /// </summary>
        private long _lPid;
        
        /// <summary>
        /// sNickName and iGender, on tags 8 and 9, are carried as fields of the request alongside
        /// user.
        /// </summary>
        private string _sNickName = "";
        
        private int _iGender;
        
        private int _iMsgCategory;
        
        public UserId user {
            get {
                return this.__user;
            }
            set {
                this.__user = value;
            }
        }
        
        public long lRoomId {
            get {
                return this._lRoomId;
            }
            set {
                this._lRoomId = value;
            }
        }
        
        public string sContent {
            get {
                return this._sContent;
            }
            set {
                this._sContent = value;
            }
        }
        
        public int iShowMode {
            get {
                return this._iShowMode;
            }
            set {
                this._iShowMode = value;
            }
        }
        
        public ContentFormat tFormat {
            get {
                return this.__tFormat;
            }
            set {
                this.__tFormat = value;
            }
        }
        
        public BulletFormat tBulletFormat {
            get {
                return this.__tBulletFormat;
            }
            set {
                this.__tBulletFormat = value;
            }
        }
        
        public List<UidNickName> vAtSomeone {
            get {
                return this.__vAtSomeone;
            }
            set {
                this.__vAtSomeone = value;
            }
        }
        
        public long lPid {
            get {
                return this._lPid;
            }
            set {
                this._lPid = value;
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
        
        public int iMsgCategory {
            get {
                return this._iMsgCategory;
            }
            set {
                this._iMsgCategory = value;
            }
        }
        
        /// <summary>
        /// Writes tags 0 to 10 in ascending order, matching ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.__user, 0);
            _os.Write(this._lRoomId, 1);
            _os.Write(this._sContent, 2, false);
            _os.Write(this._iShowMode, 3);
            _os.Write(this.__tFormat, 4);
            _os.Write(this.__tBulletFormat, 5);
            _os.Write(this.__vAtSomeone, 6);
            _os.Write(this._lPid, 7);
            _os.Write(this._sNickName, 8, false);
            _os.Write(this._iGender, 9);
            _os.Write(this._iMsgCategory, 10);
        }
        
        /// <summary>
        /// Each read keeps the current value for a missing tag, so a fresh request read from a
        /// stream without tags 4 and 5 keeps both formats null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.__user = _is.Read(this.__user, 0, false);
            this._lRoomId = _is.Read(this._lRoomId, 1, false);
            this._sContent = _is.Read(this._sContent, 2, false);
            this._iShowMode = _is.Read(this._iShowMode, 3, false);
            this.__tFormat = _is.Read(this.__tFormat, 4, false);
            this.__tBulletFormat = _is.Read(this.__tBulletFormat, 5, false);
            this.__vAtSomeone = _is.Read(this.__vAtSomeone, 6, false);
            this._lPid = _is.Read(this._lPid, 7, false);
            this._sNickName = _is.Read(this._sNickName, 8, false);
            this._iGender = _is.Read(this._iGender, 9, false);
            this._iMsgCategory = _is.Read(this._iMsgCategory, 10, false);
        }
        
        /// <summary>
        /// Appends the eleven fields in tag order under their property names.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this.__user, "user");
            _jd_1.Display(this._lRoomId, "lRoomId");
            _jd_1.Display(this._sContent, "sContent");
            _jd_1.Display(this._iShowMode, "iShowMode");
            _jd_1.Display(this.__tFormat, "tFormat");
            _jd_1.Display(this.__tBulletFormat, "tBulletFormat");
            _jd_1.Display(this.__vAtSomeone, "vAtSomeone");
            _jd_1.Display(this._lPid, "lPid");
            _jd_1.Display(this._sNickName, "sNickName");
            _jd_1.Display(this._iGender, "iGender");
            _jd_1.Display(this._iMsgCategory, "iMsgCategory");
        }
    }
}
