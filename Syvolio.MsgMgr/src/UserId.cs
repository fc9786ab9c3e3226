/*
 * Holds the user identity sent with upstream requests and serializes it with the Jce library.
 * WriteTo writes the eleven fields under tags 0 to 10 in declaration order, and ReadFrom reads the
 * same tags back, so a tag may only change together with the peer's definition. Display writes
 * each field with its name into a StringBuilder through JceDisplayer.
 */
using System.Text;
using Wup.Jce;
namespace Syvolio{
	/// <summary>
	/// Every string backing field starts as "", so a freshly built instance writes empty strings
	/// rather than nulls; lUid and iRegOrigin start at 0.
	/// </summary>
	public sealed class UserId : JceStruct {	//用户ID(标识一个唯一上行用户)
		public long lUid{get; set;} //唯一ID
		private string _sGuid = ""; //设备唯一标识ID
		public string sGuid
		{
			get { return this._sGuid; }
			set{this._sGuid = value;}
		} 
		private string _sToken = ""; //用户登陆态
		public string sToken
		{
			get { return this._sToken; }
			set{this._sToken = value;}
		} 
		private string _sUA = ""; //User UA
		public string sUA
		{
			get { return this._sUA; }
			set{this._sUA = value;}
		} 
		private string _sCookie = ""; //保留，不填
		public string sCookie
		{
			get { return this._sCookie; }
			set{this._sCookie = value;}
		} 
		private string _sLang = ""; //lang参数(cn,ja)
		public string sLang
		{
			get { return this._sLang; }
			set{this._sLang = value;}
		} 
		private string _sUDBVer = ""; //UDB版本号
		public string sUDBVer
		{
			get { return this._sUDBVer; }
			set{this._sUDBVer = value;}
		} 
		private int _iRegOrigin;  //用户类型,尤其是在多应用方面
		public int iRegOrigin
		{
			get { return this._iRegOrigin; }
			set{this._iRegOrigin = value;}
		} 
		private string _sCountry = ""; //用户国家id
		public string sCountry
		{
			get { return this._sCountry; }
			set{this._sCountry = value;}
		} 
		private string _sRegion = ""; //用户区域id
		public string sRegion
		{
			get { return this._sRegion; }
			set{this._sRegion = value;}
		} 
		private string _sOpSeq = "";	//操作序列号id
		public string sOpSeq
		{
			get { return this._sOpSeq; }
			set{this._sOpSeq = value;}
		} 
		/// <summary>
		/// Tags, not write order, identify fields on the wire; reusing or renumbering one breaks
		/// compatibility with data already written.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sGuid, 1, false);
			_os.Write(this.sToken, 2, false);
			_os.Write(this.sUA, 3, false);
			_os.Write(this.sCookie, 4, false);
			_os.Write(this.sLang, 5, false);
			_os.Write(this.sUDBVer, 6, false);
			_os.Write(this.iRegOrigin, 7);
			_os.Write(this.sCountry, 8, false);
			_os.Write(this.sRegion, 9, false);
			_os.Write(this.sOpSeq, 10, false);
		}
		
		/// <summary>
		/// Each Read receives the field's current value, which it returns when the optional tag is
		/// absent, so missing fields keep their defaults.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
             this.lUid = _is.Read( this.lUid, 0, false);
             this.sGuid = _is.Read( this.sGuid, 1, false);
             this.sToken = _is.Read( this.sToken, 2, false);
             this.sUA = _is.Read( this.sUA, 3, false);
             this.sCookie = _is.Read( this.sCookie, 4, false);
             this.sLang = _is.Read( this.sLang, 5, false);
             this.sUDBVer = _is.Read( this.sUDBVer, 6, false);
             this.iRegOrigin = _is.Read(this.iRegOrigin, 7, false);
             this.sCountry = _is.Read( this.sCountry, 8, false);
             this.sRegion = _is.Read( this.sRegion, 9, false);
             this.sOpSeq = _is.Read( this.sOpSeq, 10, false);
		}
		
		/// <summary>
		/// _level is passed to JceDisplayer as the nesting level of this struct in the dump.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds=new JceDisplayer(_os,_level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sGuid, "sGuid");
			_ds.Display(this.sToken, "sToken");
			_ds.Display(this.sUA, "sUA");
			_ds.Display(this.sCookie, "sCookie");
			_ds.Display(this.sLang, "sLang");
			_ds.Display(this.sUDBVer, "sUDBVer");
			_ds.Display(this.iRegOrigin, "iRegOrigin");
			_ds.Display(this.sCountry, "sCountry");
			_ds.Display(this.sRegion, "sRegion");
			_ds.Display(this.sOpSeq, "sOpSeq");
		}
	}

}
