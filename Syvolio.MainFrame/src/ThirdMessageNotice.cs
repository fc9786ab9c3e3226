using Wup.Jce;

namespace Syvolio
{
	/// <summary>
	/// Carries a message notice from another platform: an int platform code, a nickname, a room id,
	/// the content and a badge icon string. It moves these as JCE tags 0 to 4. Numbers and strings
	/// alternate across the tags, so each Write and Read must keep its own type and tag together.
	/// </summary>
	public sealed class ThirdMessageNotice : JceStruct
	{
		public int iPlatform
		{
			get
			{
				return this._iPlatform;
			}
			set
			{
				this._iPlatform = value;
			}
		}
		private int _iPlatform;

		public string sNickName
		{
			get
			{
				return this._sNickName;
			}
			set
			{
				this._sNickName = value;
			}
		}

		public long lRoomId
		{
			get
			{
				return this._lRoomId;
			}
			set
			{
				this._lRoomId = value;
			}
		}
		private long _lRoomId;

		public string sContent
		{
			get
			{
				return this._sContent;
			}
			set
			{
				this._sContent = value;
			}
		}

		public string sBadgeIcon
		{
			get
			{
				return this._sBadgeIcon;
			}
			set
			{
				this._sBadgeIcon = value;
			}
		}

		/// <summary>
		/// lRoomId at tag 2 is a long and goes through the long overload. The three strings use the
		/// three-argument Write with false.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iPlatform, 0);
			_os.Write(this.sNickName, 1, false);
			_os.Write(this.lRoomId, 2);
			_os.Write(this.sContent, 3, false);
			_os.Write(this.sBadgeIcon, 4, false);
		}

		/// <summary>
		/// Because each tag is read as optional with the current value, a notice without a badge
		/// keeps sBadgeIcon as "".
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iPlatform = _is.Read(this.iPlatform, 0, false);
			this.sNickName = _is.Read(this.sNickName, 1, false);
			this.lRoomId = _is.Read(this.lRoomId, 2, false);
			this.sContent = _is.Read(this.sContent, 3, false);
			this.sBadgeIcon = _is.Read(this.sBadgeIcon, 4, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iPlatform, "iPlatform");
			jceDisplayer.Display(this.sNickName, "sNickName");
			jceDisplayer.Display(this.lRoomId, "lRoomId");
			jceDisplayer.Display(this.sContent, "sContent");
			jceDisplayer.Display(this.sBadgeIcon, "sBadgeIcon");
		}

		/// <summary>
		/// All three string backing fields default to "" rather than null.
		/// </summary>
		private string _sNickName = "";

		private string _sContent = "";

		private string _sBadgeIcon = "";
	}
}
