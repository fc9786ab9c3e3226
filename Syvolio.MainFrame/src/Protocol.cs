/*
 * Declares request, response and notice message types that are carried in the JCE tagged binary
 * format. Each class follows the same three-method pattern. WriteTo pushes every property into a
 * JceOutputStream under a fixed numeric tag. ReadFrom pulls the same tags back in the same
 * ascending order, passing the current property value as the fallback. Display hands each field
 * and its name to a JceDisplayer. Scalar and string properties sit over private fields with
 * initializers, while struct, list and map properties are auto-properties that start out null, so
 * a fresh instance and a reused one can read the same bytes differently.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace Syvolio {
    /// <summary>
    /// Response carrying the gift list and the effect tables keyed by integer. It also carries an
    /// MD5 string and a combo countdown, all under tags 0 to 9.
    /// </summary>
    public sealed class GetPropsListRsp : JceStruct {
        /// <summary>
        /// Tag 0 holds the gift list. It has no backing field or initializer, so it stays null
        /// until a caller assigns it or a read finds tag 0 on the wire.
        /// </summary>
        public System.Collections.Generic.List<PropsItem> vPropsItemList { get; set; }
        /// <summary>
        /// The getter returns _sLang, which starts as an empty string. The setter stores whatever
        /// it is given, null included, and WriteTo then passes that value on unchanged under tag 1.
        /// </summary>
        public string sLang {
            get {
                return _sLang;
            }
            set {
                _sLang = value;
            }
        }
        public string sClientType {
            get {
                return _sClientType;
            }
            set {
                _sClientType = value;
            }
        }
        /// <summary>
        /// Tag 3 holds this string. The class only carries it and never computes or checks it
        /// against the other fields.
        /// </summary>
        public string sMd5 {
            get {
                return _sMd5;
            }
            set {
                _sMd5 = value;
            }
        }
        /// <summary>
        /// Maps an int key to a list of SpecPropItem. The exact nested generic type here must match
        /// the type argument used in ReadFrom at tag 4, because Read&lt;T&gt; is instantiated with
        /// that full type and returns it straight into this property.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SpecPropItem>> mSpecPropsItemList { get; set; }
        /// <summary>
        /// A two-level map. The outer key is an int, and each value is a map from a string key to a
        /// QuickPropItem. Both levels travel together under tag 5.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, QuickPropItem>> mShowQuickPropList { get; set; }
        /// <summary>
        /// A plain list of ints under tag 6, null until it is assigned or read.
        /// </summary>
        public System.Collections.Generic.List<int> vQuickPropTypeList { get; set; }
        /// <summary>
        /// An int under tag 7 with a default of 0. Unlike the collections around it, it can never
        /// be null.
        /// </summary>
        public int iComboCountDown {
            get {
                return _iComboCountDown;
            }
            set {
                _iComboCountDown = value;
            }
        }
        /// <summary>
        /// Maps an int key to one OverlayEffect, while mStreamerEffect below maps an int key to a
        /// list of StreamerEffect. The two maps are separate, and a key in one says nothing about
        /// the other.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, OverlayEffect> mOverlayEffect { get; set; }
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StreamerEffect>> mStreamerEffect { get; set; }
        /// <summary>
        /// Collection properties start out null, and they are passed to the stream as they stand.
        /// Whatever the stream does with a null list or map is its own behavior, so callers that
        /// need a field sent should assign it first.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            // Each field is written under a fixed numeric tag, 0 to 9 here, and the peer matches
            // fields by tag, not by name or position. Changing a tag or reusing one breaks
            // compatibility with the server, so new fields need new tags.
            _os.Write(vPropsItemList, 0);
            // Every string write in this document passes a third argument of false. The int, long,
            // bool, double, struct and collection writes use the two-argument form.
            _os.Write(sLang, 1, false);
            _os.Write(sClientType, 2, false);
            _os.Write(sMd5, 3, false);
            // Maps go out under their tags like any other field. The key and value types are fixed
            // only by the declared generic type, so changing a property's type changes what goes
            // on the wire under that tag.
            _os.Write(mSpecPropsItemList, 4);
            _os.Write(mShowQuickPropList, 5);
            _os.Write(vQuickPropTypeList, 6);
            // Tag 7 sits between the map and list fields. Its position in the write order follows
            // the tag number, not the field type.
            _os.Write(iComboCountDown, 7);
            _os.Write(mOverlayEffect, 8);
            _os.Write(mStreamerEffect, 9);
        }
        public override void ReadFrom(JceInputStream _is) {
            // Every field is read with the required flag false, so a tag missing from the incoming
            // bytes leaves the property at its current value rather than failing. For the
            // collection properties that value is null on a fresh instance, because they have no
            // initializer.
            vPropsItemList = _is.Read<System.Collections.Generic.List<PropsItem>>(vPropsItemList, 0, false);
            // When tag 1 is absent, the string fallback is the current property value. On a fresh
            // instance that is the empty string from _sLang, not null.
            sLang = _is.Read(sLang, 1, false);
            sClientType = _is.Read(sClientType, 2, false);
            sMd5 = _is.Read(sMd5, 3, false);
            // Passing the current map as the template keeps it untouched when tag 4 is absent.
            // Calling ReadFrom a second time on the same instance therefore keeps the map from the
            // first read if the second input lacks this tag.
            mSpecPropsItemList = _is.Read<System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SpecPropItem>>>(mSpecPropsItemList, 4, false);
            mShowQuickPropList = _is.Read<System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, QuickPropItem>>>(mShowQuickPropList, 5, false);
            vQuickPropTypeList = _is.Read<System.Collections.Generic.List<int>>(vQuickPropTypeList, 6, false);
            // When tag 7 is missing, the countdown keeps its value. That is 0 on a fresh instance,
            // or whatever an earlier read or assignment left in it.
            iComboCountDown = _is.Read(iComboCountDown, 7, false);
            mOverlayEffect = _is.Read<System.Collections.Generic.Dictionary<int, OverlayEffect>>(mOverlayEffect, 8, false);
            mStreamerEffect = _is.Read<System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StreamerEffect>>>(mStreamerEffect, 9, false);
        }
        /// <summary>
        /// Display prints the fields in the same order as their tags, which keeps debug dumps
        /// aligned with the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            // The displayer wraps the caller's builder and nesting level. Each Display call below
            // appends one named field, so the output order is exactly the call order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<PropsItem>(vPropsItemList, "vPropsItemList");
            _ds.Display(sLang, "sLang");
            _ds.Display(sClientType, "sClientType");
            _ds.Display(sMd5, "sMd5");
            // Map displays spell out both key and value type arguments, matching the property's
            // declared generic type.
            _ds.Display<int, System.Collections.Generic.List<SpecPropItem>>(mSpecPropsItemList, "mSpecPropsItemList");
            _ds.Display<int, System.Collections.Generic.Dictionary<string, QuickPropItem>>(mShowQuickPropList, "mShowQuickPropList");
            _ds.Display<int>(vQuickPropTypeList, "vQuickPropTypeList");
            _ds.Display(iComboCountDown, "iComboCountDown");
            _ds.Display<int, OverlayEffect>(mOverlayEffect, "mOverlayEffect");
            _ds.Display<int, System.Collections.Generic.List<StreamerEffect>>(mStreamerEffect, "mStreamerEffect");
        }
        /// <summary>
        /// These defaults are what a reader keeps when the tag is absent on the wire. A string
        /// field is an empty string and the combo countdown is zero, never null.
        /// </summary>
        private string _sLang = "";
        private string _sClientType = "";
        private string _sMd5 = "";
        private int _iComboCountDown = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// Request for stream push information. It identifies the user and room and describes the
    /// broadcasting machine through region, network, device, CPU, memory, GPU and
    /// hardware-acceleration fields, under tags 0 to 14.
    /// </summary>
    public sealed class GetPushInfoReq : JceStruct {
        /// <summary>
        /// Tag 0 holds the user. It has no initializer, so a request built without setting it
        /// carries null into WriteTo.
        /// </summary>
        public UserId user { get; set; }
        public long lRoomId {
            get {
                return _lRoomId;
            }
            set {
                _lRoomId = value;
            }
        }
        /// <summary>
        /// A bool under tag 2. Its backing field starts true, so clearing it needs an explicit
        /// assignment to false.
        /// </summary>
        public bool bCreateNew {
            get {
                return _bCreateNew;
            }
            set {
                _bCreateNew = value;
            }
        }
        /// <summary>
        /// Under tag 3, defaulting to false, so other sessions are left alone unless a caller sets
        /// it.
        /// </summary>
        public bool bKickOther {
            get {
                return _bKickOther;
            }
            set {
                _bKickOther = value;
            }
        }
        /// <summary>
        /// An int rather than an enum type. Any int value assigned here is written under tag 4
        /// unchecked, and any int read back is accepted.
        /// </summary>
        public int eUseType {
            get {
                return _eUseType;
            }
            set {
                _eUseType = value;
            }
        }
        /// <summary>
        /// A nested StreamInfo struct at tag 5, null on a fresh instance and untouched by ReadFrom
        /// when tag 5 is absent.
        /// </summary>
        public StreamInfo tStreamInfo { get; set; }
        /// <summary>
        /// Tags 6 to 10 and 12 are free-form strings that default to empty. The class does no
        /// validation or normalising of their content.
        /// </summary>
        public string sRegion {
            get {
                return _sRegion;
            }
            set {
                _sRegion = value;
            }
        }
        public string sNetwork {
            get {
                return _sNetwork;
            }
            set {
                _sNetwork = value;
            }
        }
        public string sNetvender {
            get {
                return _sNetvender;
            }
            set {
                _sNetvender = value;
            }
        }
        public string sDevice {
            get {
                return _sDevice;
            }
            set {
                _sDevice = value;
            }
        }
        public string sCpu {
            get {
                return _sCpu;
            }
            set {
                _sCpu = value;
            }
        }
        /// <summary>
        /// An int under tag 11, defaulting to 0. The class attaches no unit to it.
        /// </summary>
        public int iMem {
            get {
                return _iMem;
            }
            set {
                _iMem = value;
            }
        }
        public string sGpu {
            get {
                return _sGpu;
            }
            set {
                _sGpu = value;
            }
        }
        public int iHWACC {
            get {
                return _iHWACC;
            }
            set {
                _iHWACC = value;
            }
        }
        /// <summary>
        /// The last field, at tag 14. A new field appended to this struct would take tag 15 or
        /// higher.
        /// </summary>
        public bool bNotRepush {
            get {
                return _bNotRepush;
            }
            set {
                _bNotRepush = value;
            }
        }
        /// <summary>
        /// Fields are written in ascending tag order, 0 to 14, and ReadFrom reads them in the same
        /// order. Keeping both methods in matching ascending order is the rule every class in this
        /// document follows.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(user, 0);
            _os.Write(lRoomId, 1);
            _os.Write(bCreateNew, 2);
            _os.Write(bKickOther, 3);
            _os.Write(eUseType, 4);
            _os.Write(tStreamInfo, 5);
            _os.Write(sRegion, 6, false);
            _os.Write(sNetwork, 7, false);
            _os.Write(sNetvender, 8, false);
            _os.Write(sDevice, 9, false);
            _os.Write(sCpu, 10, false);
            _os.Write(iMem, 11);
            _os.Write(sGpu, 12, false);
            // iHWACC is sent as a plain int under tag 13. Its meaning is set by the server, so the
            // client passes through whatever value is assigned.
            _os.Write(iHWACC, 13);
            _os.Write(bNotRepush, 14);
        }
        public override void ReadFrom(JceInputStream _is) {
            // The current value of user is passed in as the template. When tag 0 is absent, that
            // value is returned unchanged, and it is null on a fresh instance.
            user = _is.Read<UserId>(user, 0, false);
            // Worked case: bytes holding only tag 1 with room 42 give lRoomId 42, user null,
            // bCreateNew true, every string empty, and every other number or flag 0 or false.
            lRoomId = _is.Read(lRoomId, 1, false);
            bCreateNew = _is.Read(bCreateNew, 2, false);
            bKickOther = _is.Read(bKickOther, 3, false);
            eUseType = _is.Read(eUseType, 4, false);
            // Like user, tStreamInfo uses its current value as the template, so a reused instance
            // keeps its old stream info when tag 5 is missing.
            tStreamInfo = _is.Read<StreamInfo>(tStreamInfo, 5, false);
            sRegion = _is.Read(sRegion, 6, false);
            sNetwork = _is.Read(sNetwork, 7, false);
            sNetvender = _is.Read(sNetvender, 8, false);
            sDevice = _is.Read(sDevice, 9, false);
            sCpu = _is.Read(sCpu, 10, false);
            iMem = _is.Read(iMem, 11, false);
            sGpu = _is.Read(sGpu, 12, false);
            iHWACC = _is.Read(iHWACC, 13, false);
            bNotRepush = _is.Read(bNotRepush, 14, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(user, "user");
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(bCreateNew, "bCreateNew");
            _ds.Display(bKickOther, "bKickOther");
            _ds.Display(eUseType, "eUseType");
            _ds.Display<StreamInfo>(tStreamInfo, "tStreamInfo");
            _ds.Display(sRegion, "sRegion");
            _ds.Display(sNetwork, "sNetwork");
            _ds.Display(sNetvender, "sNetvender");
            _ds.Display(sDevice, "sDevice");
            _ds.Display(sCpu, "sCpu");
            _ds.Display(iMem, "iMem");
            _ds.Display(sGpu, "sGpu");
            _ds.Display(iHWACC, "iHWACC");
            _ds.Display(bNotRepush, "bNotRepush");
        }
        /// <summary>
        /// The room id is a 64-bit long, defaulting to 0 when neither assigned nor read.
        /// </summary>
        private long _lRoomId = 0;
        /// <summary>
        /// bCreateNew is the one boolean here that defaults to true. A request built without
        /// setting it, or read from bytes that lack tag 2, asks for a new stream.
        /// </summary>
        private bool _bCreateNew = true;
        private bool _bKickOther = false;
        private int _eUseType = 0;
        private string _sRegion = "";
        private string _sNetwork = "";
        private string _sNetvender = "";
        private string _sDevice = "";
        private string _sCpu = "";
        private int _iMem = 0;
        private string _sGpu = "";
        private int _iHWACC = 0;
        private bool _bNotRepush = false;
    }
}
namespace Syvolio {
    /// <summary>
    /// Push-address response. It holds a base URL, a code string, the two blacklist intercept ints
    /// and a list of CDN push entries.
    /// </summary>
    public sealed class GetPushInfoRsp : JceStruct {
        /// <summary>
        /// The base URL is a plain string at tag 0. The class does no joining with the entries in
        /// vInfos.
        /// </summary>
        public string sUrlBase {
            get {
                return _sUrlBase;
            }
            set {
                _sUrlBase = value;
            }
        }
        public string sCode {
            get {
                return _sCode;
            }
            set {
                _sCode = value;
            }
        }
        /// <summary>
        /// Tag 2 holds this int, defaulting to 0. Any int value is carried unchanged.
        /// </summary>
        public int iBlacklistInterceptType {
            get {
                return _iBlacklistInterceptType;
            }
            set {
                _iBlacklistInterceptType = value;
            }
        }
        /// <summary>
        /// This value is a 32-bit int, so whatever time unit the server uses must fit in that
        /// range. The default 0 is also what a reader gets when tag 3 is missing.
        /// </summary>
        public int iBlacklistInterceptFinishTime {
            get {
                return _iBlacklistInterceptFinishTime;
            }
            set {
                _iBlacklistInterceptFinishTime = value;
            }
        }
        /// <summary>
        /// The entry list under tag 4 starts null. A response read without tag 4 hands callers
        /// null, not an empty list, so iterate only after a null check.
        /// </summary>
        public System.Collections.Generic.List<CdnPushInfo> vInfos { get; set; }
        /// <summary>
        /// Five fields at tags 0 to 4: two strings, two ints and the list, in that order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sUrlBase, 0, false);
            _os.Write(sCode, 1, false);
            _os.Write(iBlacklistInterceptType, 2);
            _os.Write(iBlacklistInterceptFinishTime, 3);
            _os.Write(vInfos, 4);
        }
        /// <summary>
        /// Reads mirror the writes tag for tag. Each property either takes the value from the bytes
        /// or keeps what it already held.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            sUrlBase = _is.Read(sUrlBase, 0, false);
            sCode = _is.Read(sCode, 1, false);
            iBlacklistInterceptType = _is.Read(iBlacklistInterceptType, 2, false);
            iBlacklistInterceptFinishTime = _is.Read(iBlacklistInterceptFinishTime, 3, false);
            vInfos = _is.Read<System.Collections.Generic.List<CdnPushInfo>>(vInfos, 4, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sUrlBase, "sUrlBase");
            _ds.Display(sCode, "sCode");
            _ds.Display(iBlacklistInterceptType, "iBlacklistInterceptType");
            _ds.Display(iBlacklistInterceptFinishTime, "iBlacklistInterceptFinishTime");
            _ds.Display<CdnPushInfo>(vInfos, "vInfos");
        }
        /// <summary>
        /// Both strings default to empty and both ints to 0, so only vInfos can come back null from
        /// a read.
        /// </summary>
        private string _sUrlBase = "";
        private string _sCode = "";
        private int _iBlacklistInterceptType = 0;
        private int _iBlacklistInterceptFinishTime = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// A two-field request. The user goes under tag 0 and the room id under tag 1.
    /// </summary>
    public sealed class GetPushStateReq : JceStruct {
        /// <summary>
        /// A UserId with no initializer, null until set or read from tag 0.
        /// </summary>
        public UserId user { get; set; }
        public long lRoomId {
            get {
                return _lRoomId;
            }
            set {
                _lRoomId = value;
            }
        }
        /// <summary>
        /// The user struct is written first, at tag 0, then the 64-bit room id at tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(user, 0);
            _os.Write(lRoomId, 1);
        }
        /// <summary>
        /// A missing tag 1 keeps lRoomId at its current value, which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            user = _is.Read<UserId>(user, 0, false);
            lRoomId = _is.Read(lRoomId, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(user, "user");
            _ds.Display(lRoomId, "lRoomId");
        }
        private long _lRoomId = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// Room state response. Unlike the request, lRoomId sits at tag 0 here, because tags number
    /// from 0 within each struct.
    /// </summary>
    public sealed class GetPushStateRsp : JceStruct {
        /// <summary>
        /// The room id is written under tag 0 in this type.
        /// </summary>
        public long lRoomId {
            get {
                return _lRoomId;
            }
            set {
                _lRoomId = value;
            }
        }
        /// <summary>
        /// The state is a plain int at tag 1, defaulting to 0. The class attaches no meaning to
        /// particular values.
        /// </summary>
        public int state {
            get {
                return _state;
            }
            set {
                _state = value;
            }
        }
        /// <summary>
        /// The tags start again at 0 in this struct. The same room id uses tag 1 in
        /// GetPushStateReq, so tags cannot be copied between types.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lRoomId, 0);
            _os.Write(state, 1);
        }
        /// <summary>
        /// Worked case: after one read sets state to 3, a second ReadFrom on the same instance from
        /// bytes without tag 1 leaves state at 3, because the old value is the fallback.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lRoomId = _is.Read(lRoomId, 0, false);
            state = _is.Read(state, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(state, "state");
        }
        private long _lRoomId = 0;
        private int _state = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// Carries only a UserId under tag 0. Its bytes are identical to those of
    /// GetThirdPartyRepushReq for the same user, so the message type must be known from context
    /// rather than from the payload.
    /// </summary>
    public sealed class GetThirdPartyBindReq : JceStruct {
        /// <summary>
        /// Null on a fresh instance. ReadFrom replaces it only when tag 0 is present.
        /// </summary>
        public UserId tUser { get; set; }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tUser, 0);
        }
        public override void ReadFrom(JceInputStream _is) {
            tUser = _is.Read<UserId>(tUser, 0, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tUser, "tUser");
        }
    }
}
namespace Syvolio {
    /// <summary>
    /// A result code under tag 0 and a list of ThirdPartyPlatformUserInfo under tag 1.
    /// </summary>
    public sealed class GetThirdPartyBindRsp : JceStruct {
        public int iCode {
            get {
                return _iCode;
            }
            set {
                _iCode = value;
            }
        }
        /// <summary>
        /// The list under tag 1 has no initializer, so it reads back as null when the tag is absent
        /// on a fresh instance.
        /// </summary>
        public System.Collections.Generic.List<ThirdPartyPlatformUserInfo> vInfo { get; set; }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iCode, 0);
            _os.Write(vInfo, 1);
        }
        public override void ReadFrom(JceInputStream _is) {
            // The code falls back to 0 on a fresh instance when tag 0 is missing. That 0 is
            // indistinguishable from an explicit 0 sent by the peer.
            iCode = _is.Read(iCode, 0, false);
            vInfo = _is.Read<System.Collections.Generic.List<ThirdPartyPlatformUserInfo>>(vInfo, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display<ThirdPartyPlatformUserInfo>(vInfo, "vInfo");
        }
        private int _iCode = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// Same layout as GetThirdPartyBindReq: one UserId at tag 0, with no other fields.
    /// </summary>
    public sealed class GetThirdPartyRepushReq : JceStruct {
        /// <summary>
        /// Null until assigned. WriteTo passes it to the stream as it stands.
        /// </summary>
        public UserId tUser { get; set; }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tUser, 0);
        }
        public override void ReadFrom(JceInputStream _is) {
            tUser = _is.Read<UserId>(tUser, 0, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tUser, "tUser");
        }
    }
}
namespace Syvolio {
    /// <summary>
    /// Rebroadcast status response. Its three maps are all keyed by an int, and a key present in
    /// one map need not appear in the others.
    /// </summary>
    public sealed class GetThirdPartyRepushRsp : JceStruct {
        /// <summary>
        /// The result code at tag 0 defaults to 0.
        /// </summary>
        public int iCode {
            get {
                return _iCode;
            }
            set {
                _iCode = value;
            }
        }
        /// <summary>
        /// Maps an int key to a bool under tag 1. The two maps that follow use the same int key
        /// type but string values.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, bool> mStatus { get; set; }
        public System.Collections.Generic.Dictionary<int, string> mNewStatus { get; set; }
        public System.Collections.Generic.Dictionary<int, string> mShowStatus { get; set; }
        /// <summary>
        /// The code is written first, then the three maps in tag order 1, 2 and 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iCode, 0);
            _os.Write(mStatus, 1);
            _os.Write(mNewStatus, 2);
            _os.Write(mShowStatus, 3);
        }
        /// <summary>
        /// A map whose tag is absent stays as the instance already held it, which on a fresh
        /// instance is null, not an empty map.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            iCode = _is.Read(iCode, 0, false);
            mStatus = _is.Read<System.Collections.Generic.Dictionary<int, bool>>(mStatus, 1, false);
            mNewStatus = _is.Read<System.Collections.Generic.Dictionary<int, string>>(mNewStatus, 2, false);
            mShowStatus = _is.Read<System.Collections.Generic.Dictionary<int, string>>(mShowStatus, 3, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display<int, bool>(mStatus, "mStatus");
            _ds.Display<int, string>(mNewStatus, "mNewStatus");
            _ds.Display<int, string>(mShowStatus, "mShowStatus");
        }
        private int _iCode = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// A request with a UserId at tag 0 and a 64-bit room type at tag 1.
    /// </summary>
    public sealed class GetWebPushUrlReq : JceStruct {
        public UserId tUserId { get; set; }
        /// <summary>
        /// lRoomType is a long, not an int, so the peer must declare tag 1 with a 64-bit integer
        /// type.
        /// </summary>
        public long lRoomType {
            get {
                return _lRoomType;
            }
            set {
                _lRoomType = value;
            }
        }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tUserId, 0);
            _os.Write(lRoomType, 1);
        }
        public override void ReadFrom(JceInputStream _is) {
            tUserId = _is.Read<UserId>(tUserId, 0, false);
            lRoomType = _is.Read(lRoomType, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tUserId, "tUserId");
            _ds.Display(lRoomType, "lRoomType");
        }
        private long _lRoomType = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// A result code at tag 0 and a list of StreamPushAddr at tag 1.
    /// </summary>
    public sealed class GetWebPushUrlRsp : JceStruct {
        public int iCode {
            get {
                return _iCode;
            }
            set {
                _iCode = value;
            }
        }
        /// <summary>
        /// The address list starts null and stays null after a read that lacks tag 1.
        /// </summary>
        public System.Collections.Generic.List<StreamPushAddr> vPushAddr { get; set; }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iCode, 0);
            _os.Write(vPushAddr, 1);
        }
        public override void ReadFrom(JceInputStream _is) {
            iCode = _is.Read(iCode, 0, false);
            // Reads the list at tag 1 with the current list as fallback, so a reused instance may
            // keep addresses from an earlier response.
            vPushAddr = _is.Read<System.Collections.Generic.List<StreamPushAddr>>(vPushAddr, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display<StreamPushAddr>(vPushAddr, "vPushAddr");
        }
        private int _iCode = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// Gift effect descriptor with 16 tagged fields, 0 to 15. It holds the resource paths, the MP4
    /// size and source, the display duration and jump settings.
    /// </summary>
    public sealed class GiftEffectInfo : JceStruct {
        /// <summary>
        /// An int under tag 0, defaulting to 0. Any int is carried unchanged.
        /// </summary>
        public int iEffectType {
            get {
                return _iEffectType;
            }
            set {
                _iEffectType = value;
            }
        }
        public int iPropsCount {
            get {
                return _iPropsCount;
            }
            set {
                _iPropsCount = value;
            }
        }
        /// <summary>
        /// sResource at tag 2 and sMP4Resource at tag 13 are separate strings. Setting one leaves
        /// the other at its own value.
        /// </summary>
        public string sResource {
            get {
                return _sResource;
            }
            set {
                _sResource = value;
            }
        }
        public int iConfigType {
            get {
                return _iConfigType;
            }
            set {
                _iConfigType = value;
            }
        }
        /// <summary>
        /// A double, the only floating-point field in this document. It defaults to 0.
        /// </summary>
        public double dDisplayDuration {
            get {
                return _dDisplayDuration;
            }
            set {
                _dDisplayDuration = value;
            }
        }
        /// <summary>
        /// A 64-bit long under tag 5, unlike the int fields around it.
        /// </summary>
        public long lTriggerCondition {
            get {
                return _lTriggerCondition;
            }
            set {
                _lTriggerCondition = value;
            }
        }
        public int iEdition {
            get {
                return _iEdition;
            }
            set {
                _iEdition = value;
            }
        }
        public int iChannel {
            get {
                return _iChannel;
            }
            set {
                _iChannel = value;
            }
        }
        public int iPosition {
            get {
                return _iPosition;
            }
            set {
                _iPosition = value;
            }
        }
        public int iRoomStatus {
            get {
                return _iRoomStatus;
            }
            set {
                _iRoomStatus = value;
            }
        }
        public int iStreamerLevel {
            get {
                return _iStreamerLevel;
            }
            set {
                _iStreamerLevel = value;
            }
        }
        /// <summary>
        /// Width and height sit under tags 11 and 12 as separate ints, each defaulting to 0.
        /// Nothing ties them together or checks them.
        /// </summary>
        public int iMP4Width {
            get {
                return _iMP4Width;
            }
            set {
                _iMP4Width = value;
            }
        }
        public int iMP4Height {
            get {
                return _iMP4Height;
            }
            set {
                _iMP4Height = value;
            }
        }
        public string sMP4Resource {
            get {
                return _sMP4Resource;
            }
            set {
                _sMP4Resource = value;
            }
        }
        public int iJumpType {
            get {
                return _iJumpType;
            }
            set {
                _iJumpType = value;
            }
        }
        public string sJumpUrl {
            get {
                return _sJumpUrl;
            }
            set {
                _sJumpUrl = value;
            }
        }
        /// <summary>
        /// Sixteen writes in ascending tag order, 0 to 15, with the four string fields passing the
        /// extra false argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iEffectType, 0);
            _os.Write(iPropsCount, 1);
            _os.Write(sResource, 2, false);
            _os.Write(iConfigType, 3);
            // The duration is written as a double under tag 4, so the peer must declare that tag
            // with a matching floating-point type.
            _os.Write(dDisplayDuration, 4);
            _os.Write(lTriggerCondition, 5);
            _os.Write(iEdition, 6);
            _os.Write(iChannel, 7);
            _os.Write(iPosition, 8);
            _os.Write(iRoomStatus, 9);
            _os.Write(iStreamerLevel, 10);
            _os.Write(iMP4Width, 11);
            _os.Write(iMP4Height, 12);
            _os.Write(sMP4Resource, 13, false);
            _os.Write(iJumpType, 14);
            _os.Write(sJumpUrl, 15, false);
        }
        /// <summary>
        /// Worked case: bytes holding only tag 0 with value 5 give iEffectType 5, iPropsCount 1, an
        /// empty sResource, sMP4Resource and sJumpUrl, a duration of 0.0, and 0 for every other
        /// number.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            iEffectType = _is.Read(iEffectType, 0, false);
            iPropsCount = _is.Read(iPropsCount, 1, false);
            sResource = _is.Read(sResource, 2, false);
            iConfigType = _is.Read(iConfigType, 3, false);
            // The double overload is chosen by the type of dDisplayDuration. Changing the property
            // to another numeric type would switch both the read and the write overloads.
            dDisplayDuration = _is.Read(dDisplayDuration, 4, false);
            lTriggerCondition = _is.Read(lTriggerCondition, 5, false);
            iEdition = _is.Read(iEdition, 6, false);
            iChannel = _is.Read(iChannel, 7, false);
            iPosition = _is.Read(iPosition, 8, false);
            iRoomStatus = _is.Read(iRoomStatus, 9, false);
            iStreamerLevel = _is.Read(iStreamerLevel, 10, false);
            iMP4Width = _is.Read(iMP4Width, 11, false);
            iMP4Height = _is.Read(iMP4Height, 12, false);
            sMP4Resource = _is.Read(sMP4Resource, 13, false);
            iJumpType = _is.Read(iJumpType, 14, false);
            sJumpUrl = _is.Read(sJumpUrl, 15, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iEffectType, "iEffectType");
            _ds.Display(iPropsCount, "iPropsCount");
            _ds.Display(sResource, "sResource");
            _ds.Display(iConfigType, "iConfigType");
            _ds.Display(dDisplayDuration, "dDisplayDuration");
            _ds.Display(lTriggerCondition, "lTriggerCondition");
            _ds.Display(iEdition, "iEdition");
            _ds.Display(iChannel, "iChannel");
            _ds.Display(iPosition, "iPosition");
            _ds.Display(iRoomStatus, "iRoomStatus");
            _ds.Display(iStreamerLevel, "iStreamerLevel");
            _ds.Display(iMP4Width, "iMP4Width");
            _ds.Display(iMP4Height, "iMP4Height");
            _ds.Display(sMP4Resource, "sMP4Resource");
            _ds.Display(iJumpType, "iJumpType");
            _ds.Display(sJumpUrl, "sJumpUrl");
        }
        /// <summary>
        /// The int, long and double defaults are 0 and the string defaults are empty, apart from
        /// _iPropsCount.
        /// </summary>
        private int _iEffectType = 0;
        /// <summary>
        /// iPropsCount defaults to 1, not 0. An effect read without tag 1 therefore counts as one
        /// item.
        /// </summary>
        private int _iPropsCount = 1;
        private string _sResource = "";
        private int _iConfigType = 0;
        private double _dDisplayDuration = 0;
        private long _lTriggerCondition = 0;
        private int _iEdition = 0;
        private int _iChannel = 0;
        private int _iPosition = 0;
        private int _iRoomStatus = 0;
        private int _iStreamerLevel = 0;
        private int _iMP4Width = 0;
        private int _iMP4Height = 0;
        private string _sMP4Resource = "";
        private int _iJumpType = 0;
        private string _sJumpUrl = "";
    }
}
namespace Syvolio {
    /// <summary>
    /// Request that wraps an HTTP call. It sends a proxy name and its content, both as strings, and
    /// the HttpProxyRsp returns the result in sRsp.
    /// </summary>
    public sealed class HttpProxyReq : JceStruct {
        /// <summary>
        /// Tag 0 holds the name and tag 1 the content. Both are opaque strings to this class.
        /// </summary>
        public string sProxyName {
            get {
                return _sProxyName;
            }
            set {
                _sProxyName = value;
            }
        }
        public string sContent {
            get {
                return _sContent;
            }
            set {
                _sContent = value;
            }
        }
        /// <summary>
        /// Both strings go out with the three-argument overload, name first.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sProxyName, 0, false);
            _os.Write(sContent, 1, false);
        }
        public override void ReadFrom(JceInputStream _is) {
            sProxyName = _is.Read(sProxyName, 0, false);
            sContent = _is.Read(sContent, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sProxyName, "sProxyName");
            _ds.Display(sContent, "sContent");
        }
        private string _sProxyName = "";
        private string _sContent = "";
    }
}
namespace Syvolio {
    /// <summary>
    /// A single string at tag 0, defaulting to empty, so a read without tag 0 on a fresh instance
    /// gives an empty string.
    /// </summary>
    public sealed class HttpProxyRsp : JceStruct {
        public string sRsp {
            get {
                return _sRsp;
            }
            set {
                _sRsp = value;
            }
        }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sRsp, 0, false);
        }
        public override void ReadFrom(JceInputStream _is) {
            // Falls back to the current sRsp. A reused instance therefore keeps its previous
            // response text when tag 0 is missing.
            sRsp = _is.Read(sRsp, 0, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sRsp, "sRsp");
        }
        private string _sRsp = "";
    }
}
namespace Syvolio {
    /// <summary>
    /// Notice sent when a broadcast ends. It pairs the live session's identifiers with an integer
    /// type code.
    /// </summary>
    public sealed class LiveEndNotice : JceStruct {
        /// <summary>
        /// A LiveInfo struct under tag 0, null until it is set or read. The type code sits beside
        /// it under tag 1.
        /// </summary>
        public LiveInfo tLiveInfo { get; set; }
        public int iType {
            get {
                return _iType;
            }
            set {
                _iType = value;
            }
        }
        /// <summary>
        /// The nested LiveInfo is written as one field under tag 0. Its own room, user and live ids
        /// use their own tags 0 to 2 inside that field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tLiveInfo, 0);
            _os.Write(iType, 1);
        }
        /// <summary>
        /// A missing tag 0 leaves tLiveInfo as it was, null on a fresh instance, while iType falls
        /// back to 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tLiveInfo = _is.Read<LiveInfo>(tLiveInfo, 0, false);
            iType = _is.Read(iType, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<LiveInfo>(tLiveInfo, "tLiveInfo");
            _ds.Display(iType, "iType");
        }
        private int _iType = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// Identifiers for one broadcast session. Room, user and live id are all 64-bit values under
    /// tags 0 to 2.
    /// </summary>
    public sealed class LiveInfo : JceStruct {
        /// <summary>
        /// The three ids are 64-bit longs, each defaulting to 0.
        /// </summary>
        public long lRoomId {
            get {
                return _lRoomId;
            }
            set {
                _lRoomId = value;
            }
        }
        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
            }
        }
        public long lLiveId {
            get {
                return _lLiveId;
            }
            set {
                _lLiveId = value;
            }
        }
        /// <summary>
        /// Writes room, user and live ids in that order, at tags 0, 1 and 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lRoomId, 0);
            _os.Write(lUid, 1);
            _os.Write(lLiveId, 2);
        }
        /// <summary>
        /// Worked case: bytes with only tag 2 set give lLiveId from the bytes, with lRoomId and
        /// lUid keeping 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lRoomId = _is.Read(lRoomId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            lLiveId = _is.Read(lLiveId, 2, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(lUid, "lUid");
            _ds.Display(lLiveId, "lLiveId");
        }
        private long _lRoomId = 0;
        private long _lUid = 0;
        private long _lLiveId = 0;
    }
}
namespace Syvolio {
    /// <summary>
    /// Parameter for requesting the language list. It sends only the shared base parameter struct
    /// under tag 0.
    /// </summary>
    public sealed class LiveLangListParam : JceStruct {
        /// <summary>
        /// The only field here, baseParam, has no initializer, so it is null until assigned.
        /// </summary>
        public BaseParam baseParam { get; set; }
        /// <summary>
        /// Only tag 0 is written, so the whole payload is the nested BaseParam.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(baseParam, 0);
        }
        /// <summary>
        /// A missing tag 0 keeps the current baseParam, null on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            baseParam = _is.Read<BaseParam>(baseParam, 0, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<BaseParam>(baseParam, "baseParam");
        }
    }
}
