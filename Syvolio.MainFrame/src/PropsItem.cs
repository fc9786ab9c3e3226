/*
 * Holds one prop catalogue entry: names and descriptions with string-keyed maps, three float
 * prices, count, weight, class and limit ints, phone and web resources, and effect, room, status
 * and channel collections. WriteTo emits every field under a fixed numeric tag from 0 to 26, and
 * ReadFrom reads the same tags back in the same ascending order. Display prints each field under
 * its property name through JceDisplayer. The tag numbers are what tie a value to its field on the
 * reading side, so a field must keep the same tag in WriteTo and ReadFrom.
 */
namespace Syvolio {
    using Wup.Jce;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Sealed, so the tag layout cannot be extended by subclassing; a new field goes here with a
    /// new tag number, the next free one being 27.
    /// </summary>
    public sealed class PropsItem : JceStruct {
        
        /// <summary>
        /// Tag 0, the first field written and read; like the other value fields it starts at 0, and
        /// ReadFrom leaves it 0 on a fresh object when the stream lacks its tag.
        /// </summary>
        private int _iPropsId;
        
        /// <summary>
        /// String fields start empty rather than null, so a fresh object hands no null to the
        /// string writes for tags 1, 2 and 21 unless a caller sets null through the property.
        /// </summary>
        private string _sPropsName = "";
        
        private string _sPropsDesc = "";
        
        /// <summary>
        /// The three prices share one float type.
        /// </summary>
        private float _fCostGold;
        
        /// <summary>
        /// Tag 4; the silver price is read and written as a float, like the gold price on tag 3.
        /// </summary>
        private float _fCostSilver;
        
        /// <summary>
        /// Tag 5, the third float price.
        /// </summary>
        private float _fExchangeMoney;
        
        /// <summary>
        /// Collection and nested-struct fields start null and stay null until a caller sets them or
        /// ReadFrom finds their tag in the stream.
        /// </summary>
        private List<int> __vSelectNum;
        
        private int _iWeights;
        
        private int _iClass;
        
        private int _iMaxNum;
        
        /// <summary>
        /// Phone and web resources share the PropsResource type and sit on tags 10 and 11; each
        /// holds its own four strings.
        /// </summary>
        private PropsResource __tPhoneResource;
        
        private PropsResource __tWebResource;
        
        private List<GiftEffectInfo> __vEffectInfo;
        
        private List<long> __vRoomsId;
        
        /// <summary>
        /// Tag 14, mapping int keys to int values.
        /// </summary>
        private Dictionary<int, int> __mStatus;
        
        /// <summary>
        /// mNameLangs and mDescLangs, on tags 15 and 16, both map string keys to string values and
        /// are handled independently of sPropsName and sPropsDesc.
        /// </summary>
        private Dictionary<string, string> __mNameLangs;
        
        private Dictionary<string, string> __mDescLangs;
        
        private int _iGiftType;
        
        private int _iChannelType;
        
        private List<string> __vChannelData;
        
        /// <summary>
        /// Tag 20, a plain int.
        /// </summary>
        private int _iBackpackValidity;
        
        /// <summary>
        /// Tag 21, the only string after tag 2; it starts empty like the other strings.
        /// </summary>
        private string _sMarkeIcon = "";
        
        private int _iMarkerStatus;
        
        private int _iPlay;
        
        private int _iPlayBoxId;
        
        /// <summary>
        /// iSubChannelType and vSubChannelData, on tags 25 and 26, are separate fields from
        /// iChannelType and vChannelData on tags 18 and 19.
        /// </summary>
        private int _iSubChannelType;
        
        private List<string> __vSubChannelData;
        
        /// <summary>
        /// The properties only get and set the backing fields, with no checks; a list or map
        /// assigned here is the same instance that WriteTo later serializes.
        /// </summary>
        public int iPropsId {
            get {
                return this._iPropsId;
            }
            set {
                this._iPropsId = value;
            }
        }
        
        public string sPropsName {
            get {
                return this._sPropsName;
            }
            set {
                this._sPropsName = value;
            }
        }
        
        public string sPropsDesc {
            get {
                return this._sPropsDesc;
            }
            set {
                this._sPropsDesc = value;
            }
        }
        
        public float fCostGold {
            get {
                return this._fCostGold;
            }
            set {
                this._fCostGold = value;
            }
        }
        
        public float fCostSilver {
            get {
                return this._fCostSilver;
            }
            set {
                this._fCostSilver = value;
            }
        }
        
        public float fExchangeMoney {
            get {
                return this._fExchangeMoney;
            }
            set {
                this._fExchangeMoney = value;
            }
        }
        
        /// <summary>
        /// Returns the stored list itself, so changes made to it through this getter show up in the
        /// next WriteTo.
        /// </summary>
        public List<int> vSelectNum {
            get {
                return this.__vSelectNum;
            }
            set {
                this.__vSelectNum = value;
            }
        }
        
        public int iWeights {
            get {
                return this._iWeights;
            }
            set {
                this._iWeights = value;
            }
        }
        
        public int iClass {
            get {
                return this._iClass;
            }
            set {
                this._iClass = value;
            }
        }
        
        public int iMaxNum {
            get {
                return this._iMaxNum;
            }
            set {
                this._iMaxNum = value;
            }
        }
        
        public PropsResource tPhoneResource {
            get {
                return this.__tPhoneResource;
            }
            set {
                this.__tPhoneResource = value;
            }
        }
        
        public PropsResource tWebResource {
            get {
                return this.__tWebResource;
            }
            set {
                this.__tWebResource = value;
            }
        }
        
        public List<GiftEffectInfo> vEffectInfo {
            get {
                return this.__vEffectInfo;
            }
            set {
                this.__vEffectInfo = value;
            }
        }
        
        public List<long> vRoomsId {
            get {
                return this.__vRoomsId;
            }
            set {
                this.__vRoomsId = value;
            }
        }
        
        public Dictionary<int, int> mStatus {
            get {
                return this.__mStatus;
            }
            set {
                this.__mStatus = value;
            }
        }
        
        public Dictionary<string, string> mNameLangs {
            get {
                return this.__mNameLangs;
            }
            set {
                this.__mNameLangs = value;
            }
        }
        
        public Dictionary<string, string> mDescLangs {
            get {
                return this.__mDescLangs;
            }
            set {
                this.__mDescLangs = value;
            }
        }
        
        public int iGiftType {
            get {
                return this._iGiftType;
            }
            set {
                this._iGiftType = value;
            }
        }
        
        public int iChannelType {
            get {
                return this._iChannelType;
            }
            set {
                this._iChannelType = value;
            }
        }
        
        public List<string> vChannelData {
            get {
                return this.__vChannelData;
            }
            set {
                this.__vChannelData = value;
            }
        }
        
        public int iBackpackValidity {
            get {
                return this._iBackpackValidity;
            }
            set {
                this._iBackpackValidity = value;
            }
        }
        
        public string sMarkeIcon {
            get {
                return this._sMarkeIcon;
            }
            set {
                this._sMarkeIcon = value;
            }
        }
        
        public int iMarkerStatus {
            get {
                return this._iMarkerStatus;
            }
            set {
                this._iMarkerStatus = value;
            }
        }
        
        public int iPlay {
            get {
                return this._iPlay;
            }
            set {
                this._iPlay = value;
            }
        }
        
        public int iPlayBoxId {
            get {
                return this._iPlayBoxId;
            }
            set {
                this._iPlayBoxId = value;
            }
        }
        
        public int iSubChannelType {
            get {
                return this._iSubChannelType;
            }
            set {
                this._iSubChannelType = value;
            }
        }
        
        public List<string> vSubChannelData {
            get {
                return this.__vSubChannelData;
            }
            set {
                this.__vSubChannelData = value;
            }
        }
        
        /// <summary>
        /// Writes tags 0 to 26 in ascending order, matching the order ReadFrom reads them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._iPropsId, 0);
            _os.Write(this._sPropsName, 1, false);
            _os.Write(this._sPropsDesc, 2, false);
            _os.Write(this._fCostGold, 3);
            _os.Write(this._fCostSilver, 4);
            _os.Write(this._fExchangeMoney, 5);
            _os.Write(this.__vSelectNum, 6);
            _os.Write(this._iWeights, 7);
            _os.Write(this._iClass, 8);
            _os.Write(this._iMaxNum, 9);
            _os.Write(this.__tPhoneResource, 10);
            _os.Write(this.__tWebResource, 11);
            _os.Write(this.__vEffectInfo, 12);
            _os.Write(this.__vRoomsId, 13);
            _os.Write(this.__mStatus, 14);
            _os.Write(this.__mNameLangs, 15);
            _os.Write(this.__mDescLangs, 16);
            _os.Write(this._iGiftType, 17);
            _os.Write(this._iChannelType, 18);
            _os.Write(this.__vChannelData, 19);
            _os.Write(this._iBackpackValidity, 20);
            _os.Write(this._sMarkeIcon, 21, false);
            _os.Write(this._iMarkerStatus, 22);
            _os.Write(this._iPlay, 23);
            _os.Write(this._iPlayBoxId, 24);
            _os.Write(this._iSubChannelType, 25);
            _os.Write(this.__vSubChannelData, 26);
        }
        
        /// <summary>
        /// Each read passes the current field value and false as the last argument, and the field
        /// keeps its current value when its tag is absent; on a reused object, values from an
        /// earlier read or set survive a stream that omits them.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this._iPropsId = _is.Read(this._iPropsId, 0, false);
            this._sPropsName = _is.Read(this._sPropsName, 1, false);
            this._sPropsDesc = _is.Read(this._sPropsDesc, 2, false);
            // The three prices come back as floats from tags 3, 4 and 5.
            this._fCostGold = _is.Read(this._fCostGold, 3, false);
            this._fCostSilver = _is.Read(this._fCostSilver, 4, false);
            this._fExchangeMoney = _is.Read(this._fExchangeMoney, 5, false);
            // The existing list is passed as the template for the element type.
            this.__vSelectNum = _is.Read(this.__vSelectNum, 6, false);
            this._iWeights = _is.Read(this._iWeights, 7, false);
            this._iClass = _is.Read(this._iClass, 8, false);
            this._iMaxNum = _is.Read(this._iMaxNum, 9, false);
            // Both resources are read as PropsResource, which reads its own tags 0 to 3 inside
            // each of these fields.
            this.__tPhoneResource = _is.Read(this.__tPhoneResource, 10, false);
            this.__tWebResource = _is.Read(this.__tWebResource, 11, false);
            this.__vEffectInfo = _is.Read(this.__vEffectInfo, 12, false);
            this.__vRoomsId = _is.Read(this.__vRoomsId, 13, false);
            this.__mStatus = _is.Read(this.__mStatus, 14, false);
            this.__mNameLangs = _is.Read(this.__mNameLangs, 15, false);
            this.__mDescLangs = _is.Read(this.__mDescLangs, 16, false);
            this._iGiftType = _is.Read(this._iGiftType, 17, false);
            this._iChannelType = _is.Read(this._iChannelType, 18, false);
            this.__vChannelData = _is.Read(this.__vChannelData, 19, false);
            this._iBackpackValidity = _is.Read(this._iBackpackValidity, 20, false);
            this._sMarkeIcon = _is.Read(this._sMarkeIcon, 21, false);
            this._iMarkerStatus = _is.Read(this._iMarkerStatus, 22, false);
            this._iPlay = _is.Read(this._iPlay, 23, false);
            this._iPlayBoxId = _is.Read(this._iPlayBoxId, 24, false);
            this._iSubChannelType = _is.Read(this._iSubChannelType, 25, false);
            this.__vSubChannelData = _is.Read(this.__vSubChannelData, 26, false);
        }
        
        /// <summary>
        /// Wraps the caller's StringBuilder and indent level in a JceDisplayer and appends each
        /// field in tag order, labelled with the property name rather than the backing field name.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._iPropsId, "iPropsId");
            _jd_1.Display(this._sPropsName, "sPropsName");
            _jd_1.Display(this._sPropsDesc, "sPropsDesc");
            _jd_1.Display(this._fCostGold, "fCostGold");
            _jd_1.Display(this._fCostSilver, "fCostSilver");
            _jd_1.Display(this._fExchangeMoney, "fExchangeMoney");
            _jd_1.Display(this.__vSelectNum, "vSelectNum");
            _jd_1.Display(this._iWeights, "iWeights");
            _jd_1.Display(this._iClass, "iClass");
            _jd_1.Display(this._iMaxNum, "iMaxNum");
            _jd_1.Display(this.__tPhoneResource, "tPhoneResource");
            _jd_1.Display(this.__tWebResource, "tWebResource");
            _jd_1.Display(this.__vEffectInfo, "vEffectInfo");
            _jd_1.Display(this.__vRoomsId, "vRoomsId");
            _jd_1.Display(this.__mStatus, "mStatus");
            _jd_1.Display(this.__mNameLangs, "mNameLangs");
            _jd_1.Display(this.__mDescLangs, "mDescLangs");
            _jd_1.Display(this._iGiftType, "iGiftType");
            _jd_1.Display(this._iChannelType, "iChannelType");
            _jd_1.Display(this.__vChannelData, "vChannelData");
            _jd_1.Display(this._iBackpackValidity, "iBackpackValidity");
            _jd_1.Display(this._sMarkeIcon, "sMarkeIcon");
            _jd_1.Display(this._iMarkerStatus, "iMarkerStatus");
            _jd_1.Display(this._iPlay, "iPlay");
            _jd_1.Display(this._iPlayBoxId, "iPlayBoxId");
            _jd_1.Display(this._iSubChannelType, "iSubChannelType");
            _jd_1.Display(this.__vSubChannelData, "vSubChannelData");
        }
    }
}
