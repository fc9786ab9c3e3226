/*
 * Describes one item send event: item type and count, presenter and sender uids and nicknames, the
 * room, content text, a level and combo score, an expand string, a colour effect, an avatar url, a
 * pay type, upgrade, decoration, overlay and streamer effect collections, and a float price.
 * WriteTo emits the 19 fields under tags 0 to 18 in declaration order, ReadFrom reads the same
 * tags back, and Display prints each field by property name. Nested DecorationInfo and
 * StreamerEffect values are carried inside their collections.
 */
namespace Syvolio {
    using Wup.Jce;
    using System.Collections.Generic;
    
    
    public sealed class SendItemSubBroadcastPacket : JceStruct {
        
        /// <summary>
        /// Item type and count are tags 0 and 1; both start at 0, and ReadFrom keeps 0 on a fresh
        /// object when the stream lacks them.
        /// </summary>
        private int _iItemType;
        
        private int _iItemCount;
        
        /// <summary>
        /// Presenter uid is tag 2 and sender uid tag 3, both 64-bit longs; swapping the two tags
        /// would exchange presenter and sender on the reading side, since only the tag tells them
        /// apart.
        /// </summary>
        private long _lPresenterUid;
        
        private long _lSenderUid;
        
        /// <summary>
        /// The nicks follow the same pairing, presenter on tag 4 and sender on tag 5, each starting
        /// empty.
        /// </summary>
        private string _sPresenterNick = "";
        
        private string _sSenderNick = "";
        
        /// <summary>
        /// Tag 6, a 64-bit room id.
        /// </summary>
        private long _lRoomId;
        
        private string _sSendContent = "";
        
        private int _iSuperPupleLevel;
        
        /// <summary>
        /// Tag 9, a plain int carried as given.
        /// </summary>
        private int _iComboScore;
        
        /// <summary>
        /// Tag 10; the string is written and read as is, with no parsing in this class.
        /// </summary>
        private string _sExpand = "";
        
        private int _iColorEffectType;
        
        /// <summary>
        /// Tag 12, an avatar url string that starts empty.
        /// </summary>
        private string _sSenderAvatarUrl = "";
        
        /// <summary>
        /// Tag 13, a plain int.
        /// </summary>
        private int _iPayType;
        
        /// <summary>
        /// Tag 14, mapping int keys to long values; null until set or read.
        /// </summary>
        private Dictionary<int, long> __mUpgradeEffect;
        
        /// <summary>
        /// Tag 15, a list of DecorationInfo values.
        /// </summary>
        private List<DecorationInfo> __vDecorationPrefix;
        
        /// <summary>
        /// Tag 16, a list of ints.
        /// </summary>
        private List<int> __vOverlayEffect;
        
        /// <summary>
        /// The price is a float under tag 17.
        /// </summary>
        private float _fItemPrice;
        
        /// <summary>
        /// Tag 18, the last field, mapping int keys to StreamerEffect values; a field added after
        /// it needs tag 19 in WriteTo, ReadFrom and Display.
        /// </summary>
        private Dictionary<int, StreamerEffect> __mStreamerEffect;
        
        public int iItemType {
            get {
                return this._iItemType;
            }
            set {
                this._iItemType = value;
            }
        }
        
        public int iItemCount {
            get {
                return this._iItemCount;
            }
            set {
                this._iItemCount = value;
            }
        }
        
        public long lPresenterUid {
            get {
                return this._lPresenterUid;
            }
            set {
                this._lPresenterUid = value;
            }
        }
        
        public long lSenderUid {
            get {
                return this._lSenderUid;
            }
            set {
                this._lSenderUid = value;
            }
        }
        
        public string sPresenterNick {
            get {
                return this._sPresenterNick;
            }
            set {
                this._sPresenterNick = value;
            }
        }
        
        public string sSenderNick {
            get {
                return this._sSenderNick;
            }
            set {
                this._sSenderNick = value;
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
        
        public string sSendContent {
            get {
                return this._sSendContent;
            }
            set {
                this._sSendContent = value;
            }
        }
        
        public int iSuperPupleLevel {
            get {
                return this._iSuperPupleLevel;
            }
            set {
                this._iSuperPupleLevel = value;
            }
        }
        
        public int iComboScore {
            get {
                return this._iComboScore;
            }
            set {
                this._iComboScore = value;
            }
        }
        
        public string sExpand {
            get {
                return this._sExpand;
            }
            set {
                this._sExpand = value;
            }
        }
        
        public int iColorEffectType {
            get {
                return this._iColorEffectType;
            }
            set {
                this._iColorEffectType = value;
            }
        }
        
        public string sSenderAvatarUrl {
            get {
                return this._sSenderAvatarUrl;
            }
            set {
                this._sSenderAvatarUrl = value;
            }
        }
        
        public int iPayType {
            get {
                return this._iPayType;
            }
            set {
                this._iPayType = value;
            }
        }
        
        public Dictionary<int, long> mUpgradeEffect {
            get {
                return this.__mUpgradeEffect;
            }
            set {
                this.__mUpgradeEffect = value;
            }
        }
        
        public List<DecorationInfo> vDecorationPrefix {
            get {
                return this.__vDecorationPrefix;
            }
            set {
                this.__vDecorationPrefix = value;
            }
        }
        
        public List<int> vOverlayEffect {
            get {
                return this.__vOverlayEffect;
            }
            set {
                this.__vOverlayEffect = value;
            }
        }
        
        public float fItemPrice {
            get {
                return this._fItemPrice;
            }
            set {
                this._fItemPrice = value;
            }
        }
        
        public Dictionary<int, StreamerEffect> mStreamerEffect {
            get {
                return this.__mStreamerEffect;
            }
            set {
                this.__mStreamerEffect = value;
            }
        }
        
        /// <summary>
        /// Writes tags 0 to 18 in ascending order, mixing numbers, strings and collections, in the
        /// same order ReadFrom reads them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._iItemType, 0);
            _os.Write(this._iItemCount, 1);
            _os.Write(this._lPresenterUid, 2);
            _os.Write(this._lSenderUid, 3);
            _os.Write(this._sPresenterNick, 4, false);
            _os.Write(this._sSenderNick, 5, false);
            _os.Write(this._lRoomId, 6);
            _os.Write(this._sSendContent, 7, false);
            _os.Write(this._iSuperPupleLevel, 8);
            _os.Write(this._iComboScore, 9);
            _os.Write(this._sExpand, 10, false);
            _os.Write(this._iColorEffectType, 11);
            _os.Write(this._sSenderAvatarUrl, 12, false);
            _os.Write(this._iPayType, 13);
            _os.Write(this.__mUpgradeEffect, 14);
            _os.Write(this.__vDecorationPrefix, 15);
            _os.Write(this.__vOverlayEffect, 16);
            _os.Write(this._fItemPrice, 17);
            _os.Write(this.__mStreamerEffect, 18);
        }
        
        /// <summary>
        /// Every read falls back to the field's current value, so a partial packet leaves the
        /// unread fields as they were; a fresh object fed only tags 0 and 1 keeps zero uids, empty
        /// nicks and null collections.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this._iItemType = _is.Read(this._iItemType, 0, false);
            this._iItemCount = _is.Read(this._iItemCount, 1, false);
            this._lPresenterUid = _is.Read(this._lPresenterUid, 2, false);
            this._lSenderUid = _is.Read(this._lSenderUid, 3, false);
            this._sPresenterNick = _is.Read(this._sPresenterNick, 4, false);
            this._sSenderNick = _is.Read(this._sSenderNick, 5, false);
            this._lRoomId = _is.Read(this._lRoomId, 6, false);
            this._sSendContent = _is.Read(this._sSendContent, 7, false);
            this._iSuperPupleLevel = _is.Read(this._iSuperPupleLevel, 8, false);
            this._iComboScore = _is.Read(this._iComboScore, 9, false);
            this._sExpand = _is.Read(this._sExpand, 10, false);
            this._iColorEffectType = _is.Read(this._iColorEffectType, 11, false);
            this._sSenderAvatarUrl = _is.Read(this._sSenderAvatarUrl, 12, false);
            this._iPayType = _is.Read(this._iPayType, 13, false);
            this.__mUpgradeEffect = _is.Read(this.__mUpgradeEffect, 14, false);
            this.__vDecorationPrefix = _is.Read(this.__vDecorationPrefix, 15, false);
            this.__vOverlayEffect = _is.Read(this.__vOverlayEffect, 16, false);
            // The price comes back as a float from tag 17 and stays 0 on a fresh object when the
            // tag is absent.
            this._fItemPrice = _is.Read(this._fItemPrice, 17, false);
            this.__mStreamerEffect = _is.Read(this.__mStreamerEffect, 18, false);
        }
        
        /// <summary>
        /// Appends the fields in tag order under their property names, the three maps and two lists
        /// included.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._iItemType, "iItemType");
            _jd_1.Display(this._iItemCount, "iItemCount");
            _jd_1.Display(this._lPresenterUid, "lPresenterUid");
            _jd_1.Display(this._lSenderUid, "lSenderUid");
            _jd_1.Display(this._sPresenterNick, "sPresenterNick");
            _jd_1.Display(this._sSenderNick, "sSenderNick");
            _jd_1.Display(this._lRoomId, "lRoomId");
            _jd_1.Display(this._sSendContent, "sSendContent");
            _jd_1.Display(this._iSuperPupleLevel, "iSuperPupleLevel");
            _jd_1.Display(this._iComboScore, "iComboScore");
            _jd_1.Display(this._sExpand, "sExpand");
            _jd_1.Display(this._iColorEffectType, "iColorEffectType");
            _jd_1.Display(this._sSenderAvatarUrl, "sSenderAvatarUrl");
            _jd_1.Display(this._iPayType, "iPayType");
            _jd_1.Display(this.__mUpgradeEffect, "mUpgradeEffect");
            _jd_1.Display(this.__vDecorationPrefix, "vDecorationPrefix");
            _jd_1.Display(this.__vOverlayEffect, "vOverlayEffect");
            _jd_1.Display(this._fItemPrice, "fItemPrice");
            _jd_1.Display(this.__mStreamerEffect, "mStreamerEffect");
        }
    }
}
