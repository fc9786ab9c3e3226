/*
 * Defines Jce-serializable structs for update data. ZENTERIX holds the request and reply of one
 * update exchange, plus UpdateArgs, which bundles a user id, a reply and two ints; CYLANIA holds a
 * second request and reply pair with a different tag layout. In each type WriteTo and ReadFrom use
 * the same numeric tag for a given field, and Display prints each field under its name through
 * JceDisplayer. The tag, not the order of declaration, identifies a field in the byte stream, so
 * changing a tag on one side breaks reading on the other. MainUP fills a GetMobileUpdateInfoRsp,
 * nests it in an UpdateArgs and Base64-encodes what WriteTo produces.
 */
namespace ZENTERIX
{
	using System.Text;
	using System.Collections.Generic;
	using System.Linq;
	using Wup.Jce;
	using CYLANIA;
	/// <summary>
	/// Uses tags 0 to 3, 6 and 7; tags 4 and 5 are used by neither WriteTo nor ReadFrom.
	/// </summary>
	public sealed class GetMobileUpdateInfoReq : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Nested struct at tag 0; it starts null because the auto-property has no initializer,
		/// while the string fields start as "".
		/// </summary>
		public UserId tId { get; set; }
		public string sSystemMobileInfo
		{ 
			get
			{
				return _sSystemMobileInfo;
			}
			set
			{
				_sSystemMobileInfo = value;
			}
		}
		private string _sSystemMobileInfo = "";
		public string sMd5
		{ 
			get
			{
				return _sMd5;
			}
			set
			{
				_sMd5 = value;
			}
		}
		private string _sMd5 = "";
		/// <summary>
		/// An int at tag 3, unlike the string sLCID that MainUP sends in its JSON request.
		/// </summary>
		private int _iLCID;
		public int iLCID
		{ 
			get
			{
				return _iLCID;
			}
			set
			{
				_iLCID = value;
			}
		}
		/// <summary>
		/// Both maps start null; ReadFrom passes the current map to Read and keeps whatever Read
		/// returns.
		/// </summary>
		public Dictionary<string, string> mpDynamicScript { get; set; }
		public Dictionary<string, int> mpVariableType { get; set; }
		#region Serialization Functions
		/// <summary>
		/// Writes the current object to an outputstream
		/// </summary>
		/// <param name="_os">The outputstream</param>
		public override void WriteTo(JceOutputStream _os)
		{
			// Fields are written in ascending tag order, the same order in which ReadFrom asks for
			// them; a new field needs a tag that is not yet used.
			_os.Write(this.tId, 0);
			_os.Write(this.sSystemMobileInfo, 1, false);
			_os.Write(this.sMd5, 2, false);
			_os.Write(this.iLCID, 3);
			_os.Write(this.mpDynamicScript, 6);
			_os.Write(this.mpVariableType, 7);
		}
		/// <summary>
		/// Read from inputstream
		/// </summary>
		/// <param name="_is">The inputstream</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// Each Read gets the field's current value and its tag, and the result replaces the
			// field; a tag that differs from WriteTo would put the data into the wrong member.
			this.tId = _is.Read<UserId>(this.tId, 0, false);
			this.sSystemMobileInfo = _is.Read(this.sSystemMobileInfo, 1, false);
			this.sMd5 = _is.Read(this.sMd5, 2, false);
			this.iLCID = _is.Read(this.iLCID, 3, false);
			this.mpDynamicScript = _is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpDynamicScript, 6, false);
			this.mpVariableType = _is.Read<System.Collections.Generic.Dictionary<string, int>>(this.mpVariableType, 7, false);
		}
		/// <summary>
		/// Show debug information
		/// </summary>
		/// <param name="_os">The Stringbuilder</param>
		/// <param name="_level">The debuglevel</param>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display<UserId>(this.tId, "tId");
			_ds.Display(this.sSystemMobileInfo, "sSystemMobileInfo");
			_ds.Display(this.sMd5, "sMd5");
			_ds.Display(this.iLCID, "iLCID");
			_ds.Display(this.mpDynamicScript, "mpDynamicScript");
			_ds.Display(this.mpVariableType, "mpVariableType");
		}
		#endregion
		/// <summary>
		/// Leaves strings at "", ints at 0, and the nested struct and maps at null.
		/// </summary>
		public GetMobileUpdateInfoReq()
		{
		}
	}
}
namespace ZENTERIX
{
	using System.Text;
	using System.Collections.Generic;
	using System.Linq;
	using Wup.Jce;
	using CYLANIA;
	/// <summary>
	/// Built by MainUP from the JSON reply and passed on to the update tool inside UpdateArgs; its
	/// tags run from 0 to 15 without gaps.
	/// </summary>
	public sealed class GetMobileUpdateInfoRsp : Wup.Jce.JceStruct
	{
		/// <summary>
		/// MainUP sets this to 1 on every reply it builds, and _showUpdate treats 0 as "no update".
		/// </summary>
		private int _iIsUpdate;
		public int iIsUpdate
		{ 
			get
			{
				return _iIsUpdate;
			}
			set
			{
				_iIsUpdate = value;
			}
		}
		/// <summary>
		/// Tag 1; separate from UpdateArgs.iUpdateType. MainUP leaves this at 0 and stores the
		/// update type in UpdateArgs instead.
		/// </summary>
		private int _iIsUpdateType;
		public int iIsUpdateType
		{ 
			get
			{
				return _iIsUpdateType;
			}
			set
			{
				_iIsUpdateType = value;
			}
		}
		public string sInfo
		{ 
			get
			{
				return _sInfo;
			}
			set
			{
				_sInfo = value;
			}
		}
		/// <summary>
		/// MainUP fills this with the joined description lines, each followed by
		/// Environment.NewLine; since it starts as "", appending needs no null check.
		/// </summary>
		private string _sInfo = "";
		public string sNewVersion
		{ 
			get
			{
				return _sNewVersion;
			}
			set
			{
				_sNewVersion = value;
			}
		}
		/// <summary>
		/// MainUP compares this as an exact string with the running version to decide whether to
		/// start the tool; it is set to the running version when the server reports no update.
		/// </summary>
		private string _sNewVersion = "";
		public string sAppUrl
		{ 
			get
			{
				return _sAppUrl;
			}
			set
			{
				_sAppUrl = value;
			}
		}
		private string _sAppUrl = "";
		private int _iTipType;
		public int iTipType
		{ 
			get
			{
				return _iTipType;
			}
			set
			{
				_iTipType = value;
			}
		}
		/// <summary>
		/// sMd5 (tag 6) and sFileMd5 (tag 9) are separate fields; MainUP fills only sFileMd5, from
		/// the JSON md5.
		/// </summary>
		public string sMd5
		{ 
			get
			{
				return _sMd5;
			}
			set
			{
				_sMd5 = value;
			}
		}
		private string _sMd5 = "";
		private int _iRuleId;
		public int iRuleId
		{ 
			get
			{
				return _iRuleId;
			}
			set
			{
				_iRuleId = value;
			}
		}
		private int _iVersionCode;
		public int iVersionCode
		{ 
			get
			{
				return _iVersionCode;
			}
			set
			{
				_iVersionCode = value;
			}
		}
		public string sFileMd5
		{ 
			get
			{
				return _sFileMd5;
			}
			set
			{
				_sFileMd5 = value;
			}
		}
		private string _sFileMd5 = "";
		private int _iIsSilenceDown;
		public int iIsSilenceDown
		{ 
			get
			{
				return _iIsSilenceDown;
			}
			set
			{
				_iIsSilenceDown = value;
			}
		}
		/// <summary>
		/// Both link lists start null, and MainUP does not set them.
		/// </summary>
		public List<string> vYunDownLoadLink { get; set; }
		public List<string> vIncrementDownLoadLink { get; set; }
		public string sIncrementFileMd5
		{ 
			get
			{
				return _sIncrementFileMd5;
			}
			set
			{
				_sIncrementFileMd5 = value;
			}
		}
		private string _sIncrementFileMd5 = "";
		private int _iLCID;
		public int iLCID
		{ 
			get
			{
				return _iLCID;
			}
			set
			{
				_iLCID = value;
			}
		}
		public string sDir
		{ 
			get
			{
				return _sDir;
			}
			set

			{
				_sDir = value;
			}
		}
		private string _sDir = "";
		#region Serialization Functions
		/// <summary>
		/// Writes the current object to an outputstream
		/// </summary>
		/// <param name="_os">The outputstream</param>
		public override void WriteTo(JceOutputStream _os)
		{
			// Writes tags 0 to 15 in declaration order; ReadFrom must keep exactly this mapping.
			_os.Write(this.iIsUpdate, 0);
			_os.Write(this.iIsUpdateType, 1);
			_os.Write(this.sInfo, 2, false);
			_os.Write(this.sNewVersion, 3, false);
			_os.Write(this.sAppUrl, 4, false);
			_os.Write(this.iTipType, 5);
			_os.Write(this.sMd5, 6, false);
			_os.Write(this.iRuleId, 7);
			_os.Write(this.iVersionCode, 8);
			_os.Write(this.sFileMd5, 9, false);
			_os.Write(this.iIsSilenceDown, 10);
			_os.Write(this.vYunDownLoadLink, 11);
			_os.Write(this.vIncrementDownLoadLink, 12);
			_os.Write(this.sIncrementFileMd5, 13, false);
			_os.Write(this.iLCID, 14);
			_os.Write(this.sDir, 15, false);
		}
		/// <summary>
		/// Read from inputstream
		/// </summary>
		/// <param name="_is">The inputstream</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// Reads the same 16 tags that WriteTo writes, in the same order.
			this.iIsUpdate = _is.Read(this.iIsUpdate, 0, false);
			this.iIsUpdateType = _is.Read(this.iIsUpdateType, 1, false);
			this.sInfo = _is.Read(this.sInfo, 2, false);
			this.sNewVersion = _is.Read(this.sNewVersion, 3, false);
			this.sAppUrl = _is.Read(this.sAppUrl, 4, false);
			this.iTipType = _is.Read(this.iTipType, 5, false);
			this.sMd5 = _is.Read(this.sMd5, 6, false);
			this.iRuleId = _is.Read(this.iRuleId, 7, false);
			this.iVersionCode = _is.Read(this.iVersionCode, 8, false);
			this.sFileMd5 = _is.Read(this.sFileMd5, 9, false);
			this.iIsSilenceDown = _is.Read(this.iIsSilenceDown, 10, false);
			this.vYunDownLoadLink = _is.Read<System.Collections.Generic.List<string>>(this.vYunDownLoadLink, 11, false);
			this.vIncrementDownLoadLink = _is.Read<System.Collections.Generic.List<string>>(this.vIncrementDownLoadLink, 12, false);
			this.sIncrementFileMd5 = _is.Read(this.sIncrementFileMd5, 13, false);
			this.iLCID = _is.Read(this.iLCID, 14, false);
			this.sDir = _is.Read(this.sDir, 15, false);
		}
		/// <summary>
		/// Show debug information
		/// </summary>
		/// <param name="_os">The Stringbuilder</param>
		/// <param name="_level">The debuglevel</param>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iIsUpdate, "iIsUpdate");
			_ds.Display(this.iIsUpdateType, "iIsUpdateType");
			_ds.Display(this.sInfo, "sInfo");
			_ds.Display(this.sNewVersion, "sNewVersion");
			_ds.Display(this.sAppUrl, "sAppUrl");
			_ds.Display(this.iTipType, "iTipType");
			_ds.Display(this.sMd5, "sMd5");
			_ds.Display(this.iRuleId, "iRuleId");
			_ds.Display(this.iVersionCode, "iVersionCode");
			_ds.Display(this.sFileMd5, "sFileMd5");
			_ds.Display(this.iIsSilenceDown, "iIsSilenceDown");
			_ds.Display(this.vYunDownLoadLink, "vYunDownLoadLink");
			_ds.Display(this.vIncrementDownLoadLink, "vIncrementDownLoadLink");
			_ds.Display(this.sIncrementFileMd5, "sIncrementFileMd5");
			_ds.Display(this.iLCID, "iLCID");
			_ds.Display(this.sDir, "sDir");
		}
		#endregion
		/// <summary>
		/// Leaves strings at "", ints at 0 and both lists at null.
		/// </summary>
		public GetMobileUpdateInfoRsp()
		{
		}
	}
}
namespace ZENTERIX
{
	using System.Text;
	using System.Collections.Generic;
	using System.Linq;
	using Wup.Jce;
	using CYLANIA;
	/// <summary>
	/// Payload for the update tool: MainUP._update fills all four fields, runs WriteTo and passes
	/// the Base64 of the bytes as one command-line argument.
	/// </summary>
	public sealed class UpdateArgs : Wup.Jce.JceStruct
	{
		/// <summary>
		/// User identity at tag 0, taken from the login session when the update starts.
		/// </summary>
		public UserId tId { get; set; }
		/// <summary>
		/// Nested reply at tag 1; its own WriteTo supplies its 16 tagged fields inside this struct.
		/// </summary>
		public GetMobileUpdateInfoRsp tUpdateInfoRsp { get; set; }
		/// <summary>
		/// Declared before iTestMode but written at tag 3, after iTestMode at tag 2; only the tag
		/// numbers must stay stable.
		/// </summary>
		public int iUpdateType { get; set; }
		/// <summary>
		/// 1 when Config reports a test environment and 0 otherwise, as set by MainUP.
		/// </summary>
		private int _iTestMode;
		public int iTestMode
		{ 
			get
			{
				return _iTestMode;
			}
			set
			{
				_iTestMode = value;
			}
		}
		#region Serialization Functions
		/// <summary>
		/// Writes the current object to an outputstream
		/// </summary>
		/// <param name="_os">The outputstream</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.tUpdateInfoRsp, 1);
			_os.Write(this.iTestMode, 2);
			_os.Write(this.iUpdateType, 3);
		}
		/// <summary>
		/// Read from inputstream
		/// </summary>
		/// <param name="_is">The inputstream</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// The nested structs are read with typed Read<T> calls; tags 0 to 3 match WriteTo.
			this.tId = _is.Read<UserId>(this.tId, 0, false);
			this.tUpdateInfoRsp = _is.Read<GetMobileUpdateInfoRsp>(this.tUpdateInfoRsp, 1, false);
			this.iTestMode = _is.Read(this.iTestMode, 2, false);
			this.iUpdateType = _is.Read(this.iUpdateType, 3, false);
		}
		/// <summary>
		/// Show debug information
		/// </summary>
		/// <param name="_os">The Stringbuilder</param>
		/// <param name="_level">The debuglevel</param>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display<UserId>(this.tId, "tId");
			_ds.Display<GetMobileUpdateInfoRsp>(this.tUpdateInfoRsp, "tUpdateInfoRsp");
			_ds.Display(this.iTestMode, "iTestMode");
			_ds.Display(this.iUpdateType, "iUpdateType");
		}
		#endregion
		public UpdateArgs()
		{
		}
	}
}
namespace CYLANIA
{
	using System.Text;
	using System.Collections.Generic;
	using System.Linq;
	using Wup.Jce;
	/// <summary>
	/// Request struct with tags 1 to 9 and no tag 0.
	/// </summary>
	public sealed class GetAppUpdateInfoReq : Wup.Jce.JceStruct
	{
		private long _lUid;
		public long lUid
		{ 
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}
		public string sUA
		{ 
			get
			{
				return _sUA;
			}
			set
			{
				_sUA = value;
			}
		}
		private string _sUA = "";
		public string sGuid
		{ 
			get
			{
				return _sGuid;
			}
			set
			{
				_sGuid = value;
			}
		}
		private string _sGuid = "";
		public string sToken
		{ 
			get
			{
				return _sToken;
			}
			set
			{
				_sToken = value;
			}
		}
		private string _sToken = "";
		private int _iTokenType;
		public int iTokenType
		{ 
			get
			{
				return _iTokenType;
			}
			set
			{
				_iTokenType = value;
			}
		}
		public string sSystemInfo
		{ 
			get
			{
				return _sSystemInfo;
			}
			set
			{
				_sSystemInfo = value;
			}
		}
		private string _sSystemInfo = "";
		public string sMd5
		{ 
			get
			{
				return _sMd5;
			}
			set
			{
				_sMd5 = value;
			}
		}
		private string _sMd5 = "";
		/// <summary>
		/// An int at tag 8; strings here start as "" and ints as 0 until they are set.
		/// </summary>
		private int _iLanguageId;
		public int iLanguageId
		{ 
			get
			{
				return _iLanguageId;
			}
			set
			{
				_iLanguageId = value;
			}
		}
		public string sAppId
		{ 
			get
			{
				return _sAppId;
			}
			set
			{
				_sAppId = value;
			}
		}
		private string _sAppId = "";
		#region Serialization Functions
		/// <summary>
		/// Writes the current object to an outputstream
		/// </summary>
		/// <param name="_os">The outputstream</param>
		public override void WriteTo(JceOutputStream _os)
		{
			// Ascending tags 1 to 9, read back in the same order by ReadFrom.
			_os.Write(this.lUid, 1);
			_os.Write(this.sUA, 2, false);
			_os.Write(this.sGuid, 3, false);
			_os.Write(this.sToken, 4, false);
			_os.Write(this.iTokenType, 5);
			_os.Write(this.sSystemInfo, 6, false);
			_os.Write(this.sMd5, 7, false);
			_os.Write(this.iLanguageId, 8);
			_os.Write(this.sAppId, 9, false);
		}
		/// <summary>
		/// Read from inputstream
		/// </summary>
		/// <param name="_is">The inputstream</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 1, false);
			this.sUA = _is.Read(this.sUA, 2, false);
			this.sGuid = _is.Read(this.sGuid, 3, false);
			this.sToken = _is.Read(this.sToken, 4, false);
			this.iTokenType = _is.Read(this.iTokenType, 5, false);
			this.sSystemInfo = _is.Read(this.sSystemInfo, 6, false);
			this.sMd5 = _is.Read(this.sMd5, 7, false);
			this.iLanguageId = _is.Read(this.iLanguageId, 8, false);
			this.sAppId = _is.Read(this.sAppId, 9, false);
		}
		/// <summary>
		/// Show debug information
		/// </summary>
		/// <param name="_os">The Stringbuilder</param>
		/// <param name="_level">The debuglevel</param>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sUA, "sUA");
			_ds.Display(this.sGuid, "sGuid");
			_ds.Display(this.sToken, "sToken");
			_ds.Display(this.iTokenType, "iTokenType");
			_ds.Display(this.sSystemInfo, "sSystemInfo");
			_ds.Display(this.sMd5, "sMd5");
			_ds.Display(this.iLanguageId, "iLanguageId");
			_ds.Display(this.sAppId, "sAppId");
		}
		#endregion
		public GetAppUpdateInfoReq()
		{
		}
	}
}
namespace CYLANIA
{
	using System.Text;
	using System.Collections.Generic;
	using System.Linq;
	using Wup.Jce;
	/// <summary>
	/// Reply struct using tags 0 to 7 and 10 to 15, with 8 and 9 unused. Its sFileMd5 (14) and
	/// sIncrementFileMd5 (12) have different tags from those in ZENTERIX.GetMobileUpdateInfoRsp (9
	/// and 13), so the two layouts do not match.
	/// </summary>
	public sealed class GetAppUpdateInfoRsp : Wup.Jce.JceStruct
	{
		private int _iIsUpdate;
		public int iIsUpdate
		{ 
			get
			{
				return _iIsUpdate;
			}
			set
			{
				_iIsUpdate = value;
			}
		}
		/// <summary>
		/// A reply field at tag 1, the same tag as iIsUpdateType in the ZENTERIX reply.
		/// </summary>
		private int _iUpdateType;
		public int iUpdateType
		{ 
			get
			{
				return _iUpdateType;
			}
			set
			{
				_iUpdateType = value;
			}
		}
		public string sDesc
		{ 
			get
			{
				return _sDesc;
			}
			set
			{
				_sDesc = value;
			}
		}
		private string _sDesc = "";
		public string sNewVersion
		{ 
			get
			{
				return _sNewVersion;
			}
			set
			{
				_sNewVersion = value;
			}
		}
		private string _sNewVersion = "";
		private int _iTipType;
		public int iTipType
		{ 
			get
			{
				return _iTipType;
			}
			set
			{
				_iTipType = value;
			}
		}
		public string sMd5
		{ 
			get
			{
				return _sMd5;
			}
			set
			{
				_sMd5 = value;
			}
		}
		private string _sMd5 = "";
		private int _iRuleId;
		public int iRuleId
		{ 
			get
			{
				return _iRuleId;
			}
			set
			{
				_iRuleId = value;
			}
		}
		private int _iBuildNo;
		public int iBuildNo
		{ 
			get
			{
				return _iBuildNo;
			}
			set
			{
				_iBuildNo = value;
			}
		}
		/// <summary>
		/// URL lists at tags 10 and 11; both start null.
		/// </summary>
		public List<string> vDownloadUrl { get; set; }
		public List<string> vIncrementDownloadUrl { get; set; }
		public string sIncrementFileMd5
		{ 
			get
			{
				return _sIncrementFileMd5;
			}
			set
			{
				_sIncrementFileMd5 = value;
			}
		}
		private string _sIncrementFileMd5 = "";
		private int _iLanguageId;
		public int iLanguageId
		{ 
			get
			{
				return _iLanguageId;
			}
			set
			{
				_iLanguageId = value;
			}
		}
		public string sFileMd5
		{ 
			get
			{
				return _sFileMd5;
			}
			set
			{
				_sFileMd5 = value;
			}
		}
		private string _sFileMd5 = "";
		private int _iIsSilenceDown;
		public int iIsSilenceDown
		{ 
			get
			{
				return _iIsSilenceDown;
			}
			set
			{
				_iIsSilenceDown = value;
			}
		}
		#region Serialization Functions
		/// <summary>
		/// Writes the current object to an outputstream
		/// </summary>
		/// <param name="_os">The outputstream</param>
		public override void WriteTo(JceOutputStream _os)
		{
			// The tags jump from 7 to 10 here, and ReadFrom follows the same jump.
			_os.Write(this.iIsUpdate, 0);
			_os.Write(this.iUpdateType, 1);
			_os.Write(this.sDesc, 2, false);
			_os.Write(this.sNewVersion, 3, false);
			_os.Write(this.iTipType, 4);
			_os.Write(this.sMd5, 5, false);
			_os.Write(this.iRuleId, 6);
			_os.Write(this.iBuildNo, 7);
			_os.Write(this.vDownloadUrl, 10);
			_os.Write(this.vIncrementDownloadUrl, 11);
			_os.Write(this.sIncrementFileMd5, 12, false);
			_os.Write(this.iLanguageId, 13);
			_os.Write(this.sFileMd5, 14, false);
			_os.Write(this.iIsSilenceDown, 15);
		}
		/// <summary>
		/// Read from inputstream
		/// </summary>
		/// <param name="_is">The inputstream</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// The same tag map as WriteTo; each field is replaced by the value Read returns for
			// its tag.
			this.iIsUpdate = _is.Read(this.iIsUpdate, 0, false);
			this.iUpdateType = _is.Read(this.iUpdateType, 1, false);
			this.sDesc = _is.Read(this.sDesc, 2, false);
			this.sNewVersion = _is.Read(this.sNewVersion, 3, false);
			this.iTipType = _is.Read(this.iTipType, 4, false);
			this.sMd5 = _is.Read(this.sMd5, 5, false);
			this.iRuleId = _is.Read(this.iRuleId, 6, false);
			this.iBuildNo = _is.Read(this.iBuildNo, 7, false);
			this.vDownloadUrl = _is.Read<System.Collections.Generic.List<string>>(this.vDownloadUrl, 10, false);
			this.vIncrementDownloadUrl = _is.Read<System.Collections.Generic.List<string>>(this.vIncrementDownloadUrl, 11, false);
			this.sIncrementFileMd5 = _is.Read(this.sIncrementFileMd5, 12, false);
			this.iLanguageId = _is.Read(this.iLanguageId, 13, false);
			this.sFileMd5 = _is.Read(this.sFileMd5, 14, false);
			this.iIsSilenceDown = _is.Read(this.iIsSilenceDown, 15, false);
		}
		/// <summary>
		/// Show debug information
		/// </summary>
		/// <param name="_os">The Stringbuilder</param>
		/// <param name="_level">The debuglevel</param>
		public override void Display(StringBuilder _os, int _level)
		{
			// Debug output lists all 14 fields under their names, in tag order.
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iIsUpdate, "iIsUpdate");
			_ds.Display(this.iUpdateType, "iUpdateType");
			_ds.Display(this.sDesc, "sDesc");
			_ds.Display(this.sNewVersion, "sNewVersion");
			_ds.Display(this.iTipType, "iTipType");
			_ds.Display(this.sMd5, "sMd5");
			_ds.Display(this.iRuleId, "iRuleId");
			_ds.Display(this.iBuildNo, "iBuildNo");
			_ds.Display(this.vDownloadUrl, "vDownloadUrl");
			_ds.Display(this.vIncrementDownloadUrl, "vIncrementDownloadUrl");
			_ds.Display(this.sIncrementFileMd5, "sIncrementFileMd5");
			_ds.Display(this.iLanguageId, "iLanguageId");
			_ds.Display(this.sFileMd5, "sFileMd5");
			_ds.Display(this.iIsSilenceDown, "iIsSilenceDown");
		}
		#endregion
		/// <summary>
		/// Leaves strings at "", ints at 0 and both lists at null.
		/// </summary>
		public GetAppUpdateInfoRsp()
		{
		}
	}
}
