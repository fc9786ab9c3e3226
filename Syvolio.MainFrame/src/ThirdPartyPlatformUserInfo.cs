/*
 * Holds a user's link to an outside platform: a type code, an email, the platform's user id
 * string, a local long uid, and an RTMP base and key pair. It encodes these as JCE tags 0 to 5.
 * The two RTMP strings are kept as separate fields, and nothing here joins them into one address.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class ThirdPartyPlatformUserInfo : JceStruct
	{
		public int iType
		{
			get
			{
				return this._iType;
			}
			set
			{
				this._iType = value;
			}
		}
		private int _iType;

		public string sEmail
		{
			get
			{
				return this._sEmail;
			}
			set
			{
				this._sEmail = value;
			}
		}

		public string sPlatformUserID
		{
			get
			{
				return this._sPlatformUserID;
			}
			set
			{
				this._sPlatformUserID = value;
			}
		}

		/// <summary>
		/// This is the only long field. It sits at tag 3, between the string tags 2 and 4.
		/// </summary>
		public long lUserUID
		{
			get
			{
				return this._lUserUID;
			}
			set
			{
				this._lUserUID = value;
			}
		}
		private long _lUserUID;

		public string sRtmpBase
		{
			get
			{
				return this._sRtmpBase;
			}
			set
			{
				this._sRtmpBase = value;
			}
		}

		public string sRtmpKey
		{
			get
			{
				return this._sRtmpKey;
			}
			set
			{
				this._sRtmpKey = value;
			}
		}

		/// <summary>
		/// Tag order is 0 to 5 and must match ReadFrom. The four strings use the three-argument
		/// Write with false.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.sEmail, 1, false);
			_os.Write(this.sPlatformUserID, 2, false);
			_os.Write(this.lUserUID, 3);
			_os.Write(this.sRtmpBase, 4, false);
			_os.Write(this.sRtmpKey, 5, false);
		}

		/// <summary>
		/// Any tag missing from the input leaves its property unchanged, for example "" for an
		/// absent email.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iType = _is.Read(this.iType, 0, false);
			this.sEmail = _is.Read(this.sEmail, 1, false);
			this.sPlatformUserID = _is.Read(this.sPlatformUserID, 2, false);
			this.lUserUID = _is.Read(this.lUserUID, 3, false);
			this.sRtmpBase = _is.Read(this.sRtmpBase, 4, false);
			this.sRtmpKey = _is.Read(this.sRtmpKey, 5, false);
		}

		/// <summary>
		/// Display prints every field, including sRtmpKey, so the resulting text contains that
		/// value as stored.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iType, "iType");
			jceDisplayer.Display(this.sEmail, "sEmail");
			jceDisplayer.Display(this.sPlatformUserID, "sPlatformUserID");
			jceDisplayer.Display(this.lUserUID, "lUserUID");
			jceDisplayer.Display(this.sRtmpBase, "sRtmpBase");
			jceDisplayer.Display(this.sRtmpKey, "sRtmpKey");
		}

		/// <summary>
		/// The four string fields start as "", so a new instance never writes null for tags 1, 2, 4
		/// or 5.
		/// </summary>
		private string _sEmail = "";

		private string _sPlatformUserID = "";

		private string _sRtmpBase = "";

		private string _sRtmpKey = "";
	}
}
