/*
 * Defines request and response records for anchor level details, anchor panel statistics, starting
 * a live broadcast, black/white list permission checks and CDN line addresses, each a JceStruct
 * that can write itself to a JceOutputStream, refill itself from a JceInputStream and print itself
 * through a JceDisplayer. In every class, WriteTo and ReadFrom walk the same fields with the same
 * integer tags. Those tags, not field names or declaration order, place each value on the wire.
 * Nested structs, lists and dictionaries go to the stream as single values under one tag each.
 * Primitive and string fields start at 0, false or an empty string, while struct, list and
 * dictionary properties start unset until assigned or read.
 */
using System.Text;
using System.Collections.Generic;
using Syvolio;
using Wup.Jce;
namespace Syvolio {
	/// <summary>AnchorLevelDetailReq</summary>
	public sealed class AnchorLevelDetailReq : JceStruct { 

		/// <summary>
		/// Auto-property with no initializer, so a fresh request holds no UserId until the caller
		/// assigns one; the parameterless constructor below does not set it either.
		/// </summary>
		public UserId user
		{
			get; set;
		}
		/// <summary>
		/// Writes only tag 0, so a peer decoding this request must look for the user at that same
		/// tag.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.user, 0);
		}
		public override void ReadFrom(JceInputStream _is) {
			// Passes the current user together with false, which marks tag 0 as not required when
			// reading.
			this.user = _is.Read<UserId>(user, 0, false);
		}
		/// <summary>
		/// Indentation depth comes from _level, and the label is a string literal, so renaming the
		/// property does not change what Display prints.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.user, "user");
		}
		public AnchorLevelDetailReq() {
		}
	}; // AnchorLevelDetailReq
};
namespace Syvolio {
	/// <summary>AnchorLevelDetailRsp</summary>
	public sealed class AnchorLevelDetailRsp : JceStruct { 

		/// <summary>
		/// Starts at 0 and goes out first, at tag 0, ahead of both detail and sErrMsg.
		/// </summary>
		private int _iCode = 0;
		public int iCode
		{
			get {
				return this._iCode;
			}
			set {
				this._iCode = value;
			}
		}

		private string _sErrMsg = "";
		public string sErrMsg
		{
			get {
				return this._sErrMsg;
			}
			set {
				this._sErrMsg = value;
			}
		}

		/// <summary>主播相关的信息</summary>
		public AnchorLevelDetail detail
		{
			// Declared after sErrMsg but written at tag 1, ahead of sErrMsg at tag 2; the tag, not
			// the position in the class, decides the wire layout.
			get; set;
		}
		/// <summary>
		/// Tags 0 to 2 here must match ReadFrom below. Any field added later needs a tag number
		/// not already in use.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.iCode, 0);
			_os.Write(this.detail, 1);
			_os.Write(this.sErrMsg, 2);
		}
		public override void ReadFrom(JceInputStream _is) {
			// Each read hands over the field's current value with false, the not-required flag, so
			// a response that omits, for example, sErrMsg at tag 2 is not treated as a
			// required-field miss.
			this.iCode = _is.Read(this.iCode, 0, false);
			this.detail = _is.Read<AnchorLevelDetail>(detail, 1, false);
			this.sErrMsg = _is.Read(this.sErrMsg, 2, false);
		}
		/// <summary>
		/// Prints fields in tag order (iCode, detail, sErrMsg) rather than declaration order,
		/// matching WriteTo.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.detail, "detail");
			_ds.Display(this.sErrMsg, "sErrMsg");
		}
	}; // AnchorLevelDetailRsp
};
namespace Syvolio {
	/// <summary>AnchorPanelInfo</summary>
	public sealed class AnchorPanelInfo : JceStruct { 

		/// <summary>
		/// Room identifier at tag 0; it is a long like lUid, so both go through the 64-bit
		/// overloads of Write and Read.
		/// </summary>
		private long _lRoomId = 0L;
		public long lRoomId
		{
			get {
				return this._lRoomId;
			}
			set {
				this._lRoomId = value;
			}
		}

		/// <summary>房间长连的yyuid</summary>
		private long _lUid = 0L;
		public long lUid
		{
			get {
				return this._lUid;
			}
			set {
				this._lUid = value;
			}
		}

		/// <summary>观众数量</summary>
		private int _iAttendee = 0;
		/// <summary>
		/// Audience count at tag 2, a 32-bit int like the counters that follow it.
		/// </summary>
		public int iAttendee
		{
			get {
				return this._iAttendee;
			}
			set {
				this._iAttendee = value;
			}
		}

		/// <summary>币增加</summary>
		private int _iGemsAdd = 0;
		/// <summary>
		/// The Add counters are plain ints with no sign or range check here, so a negative delta
		/// passes through WriteTo unchanged.
		/// </summary>
		public int iGemsAdd
		{
			get {
				return this._iGemsAdd;
			}
			set {
				this._iGemsAdd = value;
			}
		}

		/// <summary>订阅人数增加</summary>
		private int _iSubsAdd = 0;
		public int iSubsAdd
		{
			get {
				return this._iSubsAdd;
			}
			set {
				this._iSubsAdd = value;
			}
		}

		/// <summary>粉丝数增加</summary>
		private int _iFansAdd = 0;
		public int iFansAdd
		{
			get {
				return this._iFansAdd;
			}
			set {
				this._iFansAdd = value;
			}
		}

		/// <summary>开播时长，单位分钟</summary>
		private int _iLiveTime = 0;
		/// <summary>
		/// Worked example with the minute unit above: a value of 90 means the broadcast has run one
		/// hour thirty minutes.
		/// </summary>
		public int iLiveTime
		{
			get {
				return this._iLiveTime;
			}
			set {
				this._iLiveTime = value;
			}
		}

		/// <summary>开黑频道的类型(ERoomLiveType)</summary>
		private int _iStreamState = 0;
		/// <summary>
		/// Stored as a plain int rather than an enum type, so any integer, including one outside
		/// ERoomLiveType, serializes unchanged at tag 7.
		/// </summary>
		public int iStreamState
		{
			get {
				return this._iStreamState;
			}
			set {
				this._iStreamState = value;
			}
		}

		/// <summary>会员数增加</summary>
		private int _iVipsAdd = 0;
		/// <summary>
		/// Declared last and tagged 8; a new counter would need tag 9 or higher to avoid clashing
		/// with the tags already in use.
		/// </summary>
		public int iVipsAdd
		{
			get {
				return this._iVipsAdd;
			}
			set {
				this._iVipsAdd = value;
			}
		}
		/// <summary>
		/// Writes tags 0 through 8 in ascending order, one per property, and ReadFrom below reads
		/// the same tags in the same order.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.lRoomId, 0);
			_os.Write(this.lUid, 1);
			_os.Write(this.iAttendee, 2);
			_os.Write(this.iGemsAdd, 3);
			_os.Write(this.iSubsAdd, 4);
			_os.Write(this.iFansAdd, 5);
			_os.Write(this.iLiveTime, 6);
			_os.Write(this.iStreamState, 7);
			_os.Write(this.iVipsAdd, 8);
		}
		public override void ReadFrom(JceInputStream _is) {
			this.lRoomId = _is.Read(this.lRoomId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.iAttendee = _is.Read(this.iAttendee, 2, false);
			this.iGemsAdd = _is.Read(this.iGemsAdd, 3, false);
			this.iSubsAdd = _is.Read(this.iSubsAdd, 4, false);
			this.iFansAdd = _is.Read(this.iFansAdd, 5, false);
			this.iLiveTime = _is.Read(this.iLiveTime, 6, false);
			this.iStreamState = _is.Read(this.iStreamState, 7, false);
			this.iVipsAdd = _is.Read(this.iVipsAdd, 8, false);
		}
		/// <summary>
		/// Emits one labelled entry per field through a JceDisplayer at depth _level, in the same
		/// order as the tags.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lRoomId, "lRoomId");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.iAttendee, "iAttendee");
			_ds.Display(this.iGemsAdd, "iGemsAdd");
			_ds.Display(this.iSubsAdd, "iSubsAdd");
			_ds.Display(this.iFansAdd, "iFansAdd");
			_ds.Display(this.iLiveTime, "iLiveTime");
			_ds.Display(this.iStreamState, "iStreamState");
			_ds.Display(this.iVipsAdd, "iVipsAdd");
		}
	}; // AnchorPanelInfo
};
namespace Syvolio {
	/// <summary>请求主播 ws 后台的公共结构</summary>
	public sealed class BaseParam : JceStruct { 

		/// <summary>用户id</summary>
		public UserId userId
		{
			// The only struct member of this class; it starts unset, while the string fields start
			// as empty strings and the two ints start at 0.
			get; set;
		}

		/// <summary>用户的ip</summary>
		private string _ip = "";
		public string ip
		{
			get {
				return this._ip;
			}
			set {
				this._ip = value;
			}
		}

		/// <summary>序列 号</summary>
		private string _reqSerialNum = "";
		/// <summary>
		/// Kept as a string rather than a number, so whatever format the caller chooses is sent
		/// verbatim at tag 2.
		/// </summary>
		public string reqSerialNum
		{
			get {
				return this._reqSerialNum;
			}
			set {
				this._reqSerialNum = value;
			}
		}

		/// <summary>请求发起的来源(如主播联系人列表)</summary>
		private string _requestSource = "";
		public string requestSource
		{
			get {
				return this._requestSource;
			}
			set {
				this._requestSource = value;
			}
		}

		/// <summary>请求的接口(如主播联系人列表接口)</summary>
		private string _reqInterface = "";
		public string reqInterface
		{
			get {
				return this._reqInterface;
			}
			set {
				this._reqInterface = value;
			}
		}

		/// <summary>app版本号</summary>
		private string _appVersion = "";
		public string appVersion
		{
			get {
				return this._appVersion;
			}
			set {
				this._appVersion = value;
			}
		}

		/// <summary>设备类型，0：ios手机，1：android手机，2：ios平板，3：android平板</summary>
		private int _deviceType = 0;
		/// <summary>
		/// Plain int with no range check in the setter, so a value outside the documented set still
		/// serializes at tag 6.
		/// </summary>
		public int deviceType
		{
			get {
				return this._deviceType;
			}
			set {
				this._deviceType = value;
			}
		}

		/// <summary>包名</summary>
		private string _packageName = "";
		public string packageName
		{
			get {
				return this._packageName;
			}
			set {
				this._packageName = value;
			}
		}

		/// <summary>设备信息(as: Nexus 5)</summary>
		private string _deviceInfo = "";
		public string deviceInfo
		{
			get {
				return this._deviceInfo;
			}
			set {
				this._deviceInfo = value;
			}
		}

		/// <summary>imei号</summary>
		private string _imei = "";
		public string imei
		{
			get {
				return this._imei;
			}
			set {
				this._imei = value;
			}
		}

		/// <summary>mac地址</summary>
		private string _mac = "";
		public string mac
		{
			get {
				return this._mac;
			}
			set {
				this._mac = value;
			}
		}

		/// <summary>版本号，Android为数字，iOS为xxx.aa.bcd, 转换为整数xxaabcd</summary>
		private int _versionCode = 0;
		/// <summary>
		/// The integer form travels at tag 11, while apiVersionCode at tag 12 is a string, so a
		/// dotted value such as 7.0 can be sent there as text.
		/// </summary>
		public int versionCode
		{
			get {
				return this._versionCode;
			}
			set {
				this._versionCode = value;
			}
		}

		/// <summary>API版本号（如Android4.3为Build.VERSION.SDK_INT = 18,ios7.0为7.0）</summary>
		private string _apiVersionCode = "";
		public string apiVersionCode
		{
			get {
				return this._apiVersionCode;
			}
			set {
				this._apiVersionCode = value;
			}
		}
		/// <summary>
		/// Thirteen tags, 0 to 12, in declaration order; the userId struct leads at tag 0, and
		/// deviceType and versionCode are the only ints among them.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.userId, 0);
			_os.Write(this.ip, 1);
			_os.Write(this.reqSerialNum, 2);
			_os.Write(this.requestSource, 3);
			_os.Write(this.reqInterface, 4);
			_os.Write(this.appVersion, 5);
			_os.Write(this.deviceType, 6);
			_os.Write(this.packageName, 7);
			_os.Write(this.deviceInfo, 8);
			_os.Write(this.imei, 9);
			_os.Write(this.mac, 10);
			_os.Write(this.versionCode, 11);
			_os.Write(this.apiVersionCode, 12);
		}
		/// <summary>
		/// Mirrors WriteTo tag for tag, in the same ascending order; changing a number here without
		/// the matching change in WriteTo would read one field's data into another.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			this.userId = _is.Read<UserId>(userId, 0, false);
			this.ip = _is.Read(this.ip, 1, false);
			this.reqSerialNum = _is.Read(this.reqSerialNum, 2, false);
			this.requestSource = _is.Read(this.requestSource, 3, false);
			this.reqInterface = _is.Read(this.reqInterface, 4, false);
			this.appVersion = _is.Read(this.appVersion, 5, false);
			this.deviceType = _is.Read(this.deviceType, 6, false);
			this.packageName = _is.Read(this.packageName, 7, false);
			this.deviceInfo = _is.Read(this.deviceInfo, 8, false);
			this.imei = _is.Read(this.imei, 9, false);
			this.mac = _is.Read(this.mac, 10, false);
			this.versionCode = _is.Read(this.versionCode, 11, false);
			this.apiVersionCode = _is.Read(this.apiVersionCode, 12, false);
		}
		/// <summary>
		/// Labels are literals that match the property names, so a rename needs the label updated
		/// by hand to keep log output consistent.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.userId, "userId");
			_ds.Display(this.ip, "ip");
			_ds.Display(this.reqSerialNum, "reqSerialNum");
			_ds.Display(this.requestSource, "requestSource");
			_ds.Display(this.reqInterface, "reqInterface");
			_ds.Display(this.appVersion, "appVersion");
			_ds.Display(this.deviceType, "deviceType");
			_ds.Display(this.packageName, "packageName");
			_ds.Display(this.deviceInfo, "deviceInfo");
			_ds.Display(this.imei, "imei");
			_ds.Display(this.mac, "mac");
			_ds.Display(this.versionCode, "versionCode");
			_ds.Display(this.apiVersionCode, "apiVersionCode");
		}
	}; // BaseParam
};
namespace Syvolio {
	/// <summary>BeginLiveReq</summary>
	public sealed class BeginLiveReq : JceStruct { 

		/// <summary>开通直播的用户id</summary>
		public UserId tUserId
		{
			get; set;
		}

		/// <summary>房间类型，0：游戏、活动直播，1：聊天室直播，2：开黑直播</summary>
		private long _lRoomType = 0L;
		/// <summary>
		/// Typed long although the listed room types are small, so it travels through the 64-bit
		/// Write and Read overloads at tag 1.
		/// </summary>
		public long lRoomType
		{
			get {
				return this._lRoomType;
			}
			set {
				this._lRoomType = value;
			}
		}

		/// <summary>房间主题</summary>
		private string _sRoomTheme = "";
		public string sRoomTheme
		{
			get {
				return this._sRoomTheme;
			}
			set {
				this._sRoomTheme = value;
			}
		}

		/// <summary>直播类型，0：视频直播，1：电台直播</summary>
		private int _iLiveLcid = 0;
		public int iLiveLcid
		{
			get {
				return this._iLiveLcid;
			}
			set {
				this._iLiveLcid = value;
			}
		}

		/// <summary>Whether kick other live session if another existed</summary>
		private int _bKickOther = 0;
		/// <summary>
		/// Flag held as an int rather than a bool, so it is encoded through the int overload at tag
		/// 4; switching the C# type would change which overload encodes it.
		/// </summary>
		public int bKickOther
		{
			get {
				return this._bKickOther;
			}
			set {
				this._bKickOther = value;
			}
		}

		/// <summary>直播流相关信息</summary>
		public StreamInfo tStreamInfo
		{
			// Nested struct at tag 5; like tUserId it starts unset, and ReadFrom passes its
			// current value into Read<StreamInfo>.
			get; set;
		}

		/// <summary>ios模拟器似于FMS设置cdn推流地址增加杂项信息，value=Render.ios,web.这个在直播中心增加处理，目前透传到上报中的FMS.</summary>
		public Dictionary<string, string> mMiscInfo
		{
			// Map of text keys to text values, sent as one dictionary at tag 6 and read back as
			// Dictionary<string, string>.
			get; set;
		}
		/// <summary>
		/// Seven tags, 0 to 6, in declaration order, with the user struct first and the misc map
		/// last.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.tUserId, 0);
			_os.Write(this.lRoomType, 1);
			_os.Write(this.sRoomTheme, 2);
			_os.Write(this.iLiveLcid, 3);
			_os.Write(this.bKickOther, 4);
			_os.Write(this.tStreamInfo, 5);
			_os.Write(this.mMiscInfo, 6);
		}
		public override void ReadFrom(JceInputStream _is) {
			this.tUserId = _is.Read<UserId>(tUserId, 0, false);
			this.lRoomType = _is.Read(this.lRoomType, 1, false);
			this.sRoomTheme = _is.Read(this.sRoomTheme, 2, false);
			this.iLiveLcid = _is.Read(this.iLiveLcid, 3, false);
			this.bKickOther = _is.Read(this.bKickOther, 4, false);
			this.tStreamInfo = _is.Read<StreamInfo>(tStreamInfo, 5, false);
			this.mMiscInfo = _is.Read<Dictionary<string, string>>(mMiscInfo, 6, false);
		}
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lRoomType, "lRoomType");
			_ds.Display(this.sRoomTheme, "sRoomTheme");
			_ds.Display(this.iLiveLcid, "iLiveLcid");
			_ds.Display(this.bKickOther, "bKickOther");
			_ds.Display(this.tStreamInfo, "tStreamInfo");
			_ds.Display(this.mMiscInfo, "mMiscInfo");
		}
	}; // BeginLiveReq
};
namespace Syvolio {
	/// <summary>开播响应</summary>
	public sealed class BeginLiveRsp : JceStruct { 

		/// <summary>响应码</summary>
		private int _iCode = 0;
		public int iCode
		{
			get {
				return this._iCode;
			}
			set {
				this._iCode = value;
			}
		}

		/// <summary>响应提示</summary>
		private string _sErrMsg = "";
		public string sErrMsg
		{
			get {
				return this._sErrMsg;
			}
			set {
				this._sErrMsg = value;
			}
		}

		/// <summary>主播的ID号</summary>
		private long _lRoomId = 0L;
		/// <summary>
		/// At tag 2 here, whereas AnchorPanelInfo carries its own lRoomId at tag 0, so the same
		/// name sits under a different tag in each struct.
		/// </summary>
		public long lRoomId
		{
			get {
				return this._lRoomId;
			}
			set {
				this._lRoomId = value;
			}
		}

		/// <summary>直播的流名称</summary>
		private string _sStreamName = "";
		public string sStreamName
		{
			get {
				return this._sStreamName;
			}
			set {
				this._sStreamName = value;
			}
		}

		/// <summary>本次直播的直播ID</summary>
		private long _lLiveId = 0L;
		public long lLiveId
		{
			get {
				return this._lLiveId;
			}
			set {
				this._lLiveId = value;
			}
		}

		/// <summary>流推送地址，按优先级排序，每一路对应一个唯一的名称</summary>
		public List<StreamPushAddr> vPushAddr
		{
			// Sent as one list value at tag 5; WriteTo passes it as held, so the priority order
			// described above is whatever order the list is in.
			get; set;
		}

		/// <summary>直播相关配置</summary>
		public LiveSetting tLiveSet
		{
			// Nested settings struct at tag 6, unset until assigned or read.
			get; set;
		}

		/// <summary>BlacklistInterceptType介绍：1。延迟直播中：被黑名单命中次开播被直联系统存储；2。中风险命中:用户主动ban40分钟;3.主播风控灰度免审核被ban掉了属于中风险命中未走审核;</summary>
		private int _iBlacklistInterceptType = 0;
		/// <summary>
		/// Nothing in this class ties tags 7 and 8 together; each setter accepts its value
		/// independently of the other field.
		/// </summary>
		public int iBlacklistInterceptType
		{
			get {
				return this._iBlacklistInterceptType;
			}
			set {
				this._iBlacklistInterceptType = value;
			}
		}

		/// <summary>BlacklistInterceptFinishTime 和 BlacklistInterceptType 强制下登撤应该是同时出现的要不同时出现，要不同时不出现。BlacklistInterceptType不为空的时候bBlacklistInterceptType才有效。</summary>
		private int _iBlacklistInterceptFinishTime = 0;
		public int iBlacklistInterceptFinishTime
		{
			get {
				return this._iBlacklistInterceptFinishTime;
			}
			set {
				this._iBlacklistInterceptFinishTime = value;
			}
		}
		/// <summary>
		/// Nine tags, 0 to 8; iCode and sErrMsg come first at 0 and 1, unlike AnchorLevelDetailRsp,
		/// where sErrMsg is at tag 2.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.iCode, 0);
			_os.Write(this.sErrMsg, 1);
			_os.Write(this.lRoomId, 2);
			_os.Write(this.sStreamName, 3);
			_os.Write(this.lLiveId, 4);
			_os.Write(this.vPushAddr, 5);
			_os.Write(this.tLiveSet, 6);
			_os.Write(this.iBlacklistInterceptType, 7);
			_os.Write(this.iBlacklistInterceptFinishTime, 8);
		}
		/// <summary>
		/// Reads the same nine tags in ascending order; the list and the settings struct use the
		/// generic Read overloads, while primitives and strings use the typed ones.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			this.iCode = _is.Read(this.iCode, 0, false);
			this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
			this.lRoomId = _is.Read(this.lRoomId, 2, false);
			this.sStreamName = _is.Read(this.sStreamName, 3, false);
			this.lLiveId = _is.Read(this.lLiveId, 4, false);
			this.vPushAddr = _is.Read<List<StreamPushAddr>>(vPushAddr, 5, false);
			this.tLiveSet = _is.Read<LiveSetting>(tLiveSet, 6, false);
			this.iBlacklistInterceptType = _is.Read(this.iBlacklistInterceptType, 7, false);
			this.iBlacklistInterceptFinishTime = _is.Read(this.iBlacklistInterceptFinishTime, 8, false);
		}
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sErrMsg, "sErrMsg");
			_ds.Display(this.lRoomId, "lRoomId");
			_ds.Display(this.sStreamName, "sStreamName");
			_ds.Display(this.lLiveId, "lLiveId");
			_ds.Display(this.vPushAddr, "vPushAddr");
			_ds.Display(this.tLiveSet, "tLiveSet");
			_ds.Display(this.iBlacklistInterceptType, "iBlacklistInterceptType");
			_ds.Display(this.iBlacklistInterceptFinishTime, "iBlacklistInterceptFinishTime");
		}
	}; // BeginLiveRsp
};
namespace Syvolio {
	/// <summary>BlackWhiteListReq</summary>
	public sealed class BlackWhiteListReq : JceStruct { 

		public UserId tUserId
		{
			get; set;
		}

		/// <summary>
		/// Identifiers to check, sent as a list of long at tag 1.
		/// </summary>
		public List<long> vFunctionIDs
		{
			get; set;
		}

		public AnchorInfo tAnchorInfo
		{
			get; set;
		}
		/// <summary>
		/// Writes tags 0 to 2 in order: user, identifier list, anchor info.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.tUserId, 0);
			_os.Write(this.vFunctionIDs, 1);
			_os.Write(this.tAnchorInfo, 2);
		}
		public override void ReadFrom(JceInputStream _is) {
			this.tUserId = _is.Read<UserId>(tUserId, 0, false);
			this.vFunctionIDs = _is.Read<List<long>>(vFunctionIDs, 1, false);
			this.tAnchorInfo = _is.Read<AnchorInfo>(tAnchorInfo, 2, false);
		}
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.vFunctionIDs, "vFunctionIDs");
			_ds.Display(this.tAnchorInfo, "tAnchorInfo");
		}
	}; // BlackWhiteListReq
};
namespace Syvolio {
	/// <summary>BlackWhiteListResult</summary>
	public sealed class BlackWhiteListResult : JceStruct { 

		/// <summary>被禁止列表中允许为true</summary>
		private bool _bInBlack = false;
		/// <summary>
		/// All three flags start false and are independent; nothing here stops bInBlack and
		/// bInWhite from both being true.
		/// </summary>
		public bool bInBlack
		{
			get {
				return this._bInBlack;
			}
			set {
				this._bInBlack = value;
			}
		}

		/// <summary>被允许列表中允许为true</summary>
		private bool _bInWhite = false;
		public bool bInWhite
		{
			get {
				return this._bInWhite;
			}
			set {
				this._bInWhite = value;
			}
		}

		/// <summary>是否有该权限</summary>
		private bool _bHasPermission = false;
		/// <summary>
		/// Stored separately from the two membership flags, so a consumer can read the permission
		/// outcome directly instead of working it out from them.
		/// </summary>
		public bool bHasPermission
		{
			get {
				return this._bHasPermission;
			}
			set {
				this._bHasPermission = value;
			}
		}
		/// <summary>
		/// Booleans at tags 0, 1 and 2; when this struct is nested as a value inside mIsInList,
		/// these tags are counted within each result, not within the enclosing response.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.bInBlack, 0);
			_os.Write(this.bInWhite, 1);
			_os.Write(this.bHasPermission, 2);
		}
		public override void ReadFrom(JceInputStream _is) {
			this.bInBlack = _is.Read(this.bInBlack, 0, false);
			this.bInWhite = _is.Read(this.bInWhite, 1, false);
			this.bHasPermission = _is.Read(this.bHasPermission, 2, false);
		}
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.bInBlack, "bInBlack");
			_ds.Display(this.bInWhite, "bInWhite");
			_ds.Display(this.bHasPermission, "bHasPermission");
		}
	}; // BlackWhiteListResult
};
namespace Syvolio {
	/// <summary>BlackWhiteListRsp</summary>
	public sealed class BlackWhiteListRsp : JceStruct { 

		/// <summary>
		/// Response code at tag 0, starting at 0.
		/// </summary>
		private int _iCode = 0;
		public int iCode
		{
			get {
				return this._iCode;
			}
			set {
				this._iCode = value;
			}
		}

		/// <summary>各个职能是否在黑白名单，以职能为key，值为判定结果</summary>
		public Dictionary<long, BlackWhiteListResult> mIsInList
		{
			// Keyed by long, the same type as the ids in BlackWhiteListReq.vFunctionIDs, so a
			// caller can look each requested id up here; each value is a BlackWhiteListResult
			// struct.
			get; set;
		}
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.iCode, 0);
			_os.Write(this.mIsInList, 1);
		}
		/// <summary>
		/// The generic argument fixes the key and value types of the map being read, so they must
		/// stay identical to the dictionary type written in WriteTo.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			this.iCode = _is.Read(this.iCode, 0, false);
			this.mIsInList = _is.Read<Dictionary<long, BlackWhiteListResult>>(mIsInList, 1, false);
		}
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.mIsInList, "mIsInList");
		}
	}; // BlackWhiteListRsp
};
namespace Syvolio {
	/// <summary>CdnLineInfo</summary>
	public sealed class CdnLineInfo : JceStruct { 

		/// <summary>CDN类型</summary>
		private int _iCdnType = 0;
		/// <summary>
		/// CDN kind as an int code at tag 0; no mapping from codes to names appears in this class.
		/// </summary>
		public int iCdnType
		{
			get {
				return this._iCdnType;
			}
			set {
				this._iCdnType = value;
			}
		}

		/// <summary>码率</summary>
		private int _iBitRate = 0;
		public int iBitRate
		{
			get {
				return this._iBitRate;
			}
			set {
				this._iBitRate = value;
			}
		}

		/// <summary>flv地址</summary>
		private string _sFlvUrl = "";
		/// <summary>
		/// The three address fields (flv at tag 2, hls at 3, rtmp at 4) each start as an empty
		/// string, so an unfilled protocol is sent as empty text.
		/// </summary>
		public string sFlvUrl
		{
			get {
				return this._sFlvUrl;
			}
			set {
				this._sFlvUrl = value;
			}
		}

		/// <summary>hls地址</summary>
		private string _sHlsUrl = "";
		public string sHlsUrl
		{
			get {
				return this._sHlsUrl;
			}
			set {
				this._sHlsUrl = value;
			}
		}

		private string _sRtmpUrl = "";
		public string sRtmpUrl
		{
			get {
				return this._sRtmpUrl;
			}
			set {
				this._sRtmpUrl = value;
			}
		}

		/// <summary>
		/// Int at tag 5, the highest tag in this struct; a new field would need tag 6 or above.
		/// </summary>
		private int _iNameCode = 0;
		public int iNameCode
		{
			get {
				return this._iNameCode;
			}
			set {
				this._iNameCode = value;
			}
		}
		/// <summary>
		/// Six tags, 0 to 5: two ints, three address strings, then iNameCode.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.iCdnType, 0);
			_os.Write(this.iBitRate, 1);
			_os.Write(this.sFlvUrl, 2);
			_os.Write(this.sHlsUrl, 3);
			_os.Write(this.sRtmpUrl, 4);
			_os.Write(this.iNameCode, 5);
		}
		public override void ReadFrom(JceInputStream _is) {
			this.iCdnType = _is.Read(this.iCdnType, 0, false);
			this.iBitRate = _is.Read(this.iBitRate, 1, false);
			this.sFlvUrl = _is.Read(this.sFlvUrl, 2, false);
			this.sHlsUrl = _is.Read(this.sHlsUrl, 3, false);
			this.sRtmpUrl = _is.Read(this.sRtmpUrl, 4, false);
			this.iNameCode = _is.Read(this.iNameCode, 5, false);
		}
		/// <summary>
		/// Writes into the caller's StringBuilder at depth _level and returns nothing; labels are
		/// literals matching the property names.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCdnType, "iCdnType");
			_ds.Display(this.iBitRate, "iBitRate");
			_ds.Display(this.sFlvUrl, "sFlvUrl");
			_ds.Display(this.sHlsUrl, "sHlsUrl");
			_ds.Display(this.sRtmpUrl, "sRtmpUrl");
			_ds.Display(this.iNameCode, "iNameCode");
		}
	}; // CdnLineInfo
};
