/*
 * Describes line information for a room: a room id, a map from int keys to lists of CdnLineInfo, a
 * recommend code, two code line lists of different types, a live flag, a business type, a width, a
 * height and a uid. WriteTo and ReadFrom map these to tags 0 to 9 in field order, and Display
 * prints each by property name. bIfLiveInter is the one field whose starting value is not zero,
 * empty or null, which matters when a stream omits it.
 */
namespace Syvolio {
    using Wup.Jce;
    using System.Collections.Generic;
    
    
    public sealed class RoomLineInfo : JceStruct {
        
        private long _lRoomId;
        
        /// <summary>
        /// Each map value is a list, so one int key can hold several CdnLineInfo entries; the whole
        /// nested map goes out as a single field under tag 1.
        /// </summary>
        private Dictionary<int, List<CdnLineInfo>> __mLineInfo;
        
        private int _iRecommendCode;
        
        /// <summary>
        /// vCodeLines and vCodeLines2 hold different element types on tags 3 and 4, and this class
        /// does not derive either one from the other.
        /// </summary>
        private List<CodeLine> __vCodeLines;
        
        private List<CodeLine2> __vCodeLines2;
        
        /// <summary>
        /// Starts true. Because ReadFrom passes the current value as the fallback, a fresh object
        /// read from a stream carrying only tags 0 and 1 keeps bIfLiveInter true while the int
        /// fields stay 0.
        /// </summary>
        private bool _bIfLiveInter = true;
        
        private int _iBusinessType;
        
        /// <summary>
        /// Width and height are plain ints on tags 7 and 8, with no check that they are positive.
        /// </summary>
        private int _iWidth;
        
        private int _iHeight;
        
        /// <summary>
        /// Tag 9, the last field; a new field would take tag 10 in WriteTo, ReadFrom and Display.
        /// </summary>
        private long _lUid;
        
        public long lRoomId {
            get {
                return this._lRoomId;
            }
            set {
                this._lRoomId = value;
            }
        }
        
        public Dictionary<int, List<CdnLineInfo>> mLineInfo {
            get {
                return this.__mLineInfo;
            }
            set {
                this.__mLineInfo = value;
            }
        }
        
        public int iRecommendCode {
            get {
                return this._iRecommendCode;
            }
            set {
                this._iRecommendCode = value;
            }
        }
        
        public List<CodeLine> vCodeLines {
            get {
                return this.__vCodeLines;
            }
            set {
                this.__vCodeLines = value;
            }
        }
        
        public List<CodeLine2> vCodeLines2 {
            get {
                return this.__vCodeLines2;
            }
            set {
                this.__vCodeLines2 = value;
            }
        }
        
        public bool bIfLiveInter {
            get {
                return this._bIfLiveInter;
            }
            set {
                this._bIfLiveInter = value;
            }
        }
        
        public int iBusinessType {
            get {
                return this._iBusinessType;
            }
            set {
                this._iBusinessType = value;
            }
        }
        
        public int iWidth {
            get {
                return this._iWidth;
            }
            set {
                this._iWidth = value;
            }
        }
        
        public int iHeight {
            get {
                return this._iHeight;
            }
            set {
                this._iHeight = value;
            }
        }
        
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        
        /// <summary>
        /// Writes tags 0 to 9 in ascending order, the bool on tag 5 included.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._lRoomId, 0);
            _os.Write(this.__mLineInfo, 1);
            _os.Write(this._iRecommendCode, 2);
            _os.Write(this.__vCodeLines, 3);
            _os.Write(this.__vCodeLines2, 4);
            _os.Write(this._bIfLiveInter, 5);
            _os.Write(this._iBusinessType, 6);
            _os.Write(this._iWidth, 7);
            _os.Write(this._iHeight, 8);
            _os.Write(this._lUid, 9);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this._lRoomId = _is.Read(this._lRoomId, 0, false);
            // Read as the nested generic map type. The existing field, possibly null, serves as
            // the type template.
            this.__mLineInfo = _is.Read(this.__mLineInfo, 1, false);
            this._iRecommendCode = _is.Read(this._iRecommendCode, 2, false);
            this.__vCodeLines = _is.Read(this.__vCodeLines, 3, false);
            this.__vCodeLines2 = _is.Read(this.__vCodeLines2, 4, false);
            // Falls back to the current flag, so an object whose flag was set to false earlier
            // stays false when tag 5 is missing.
            this._bIfLiveInter = _is.Read(this._bIfLiveInter, 5, false);
            this._iBusinessType = _is.Read(this._iBusinessType, 6, false);
            this._iWidth = _is.Read(this._iWidth, 7, false);
            this._iHeight = _is.Read(this._iHeight, 8, false);
            this._lUid = _is.Read(this._lUid, 9, false);
        }
        
        /// <summary>
        /// Appends the ten fields in tag order under their property names, the nested map and lists
        /// included.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._lRoomId, "lRoomId");
            _jd_1.Display(this.__mLineInfo, "mLineInfo");
            _jd_1.Display(this._iRecommendCode, "iRecommendCode");
            _jd_1.Display(this.__vCodeLines, "vCodeLines");
            _jd_1.Display(this.__vCodeLines2, "vCodeLines2");
            _jd_1.Display(this._bIfLiveInter, "bIfLiveInter");
            _jd_1.Display(this._iBusinessType, "iBusinessType");
            _jd_1.Display(this._iWidth, "iWidth");
            _jd_1.Display(this._iHeight, "iHeight");
            _jd_1.Display(this._lUid, "lUid");
        }
    }
}
