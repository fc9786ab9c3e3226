/*
 * Carries a room-share notice (sender id, room id, nickname, channel name and icon, a share type
 * and a combo count) and moves it through the JCE tagged format. WriteTo and ReadFrom must give
 * every field the same tag, 0 to 6, because the tag identifies each value in the encoded bytes,
 * not its position in the code. Display writes the same seven fields, in the same order, as
 * readable text for logs or debugging.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class ShareRoomNotice : JceStruct
	{
		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
			}
		}
		private long _lUid;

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

		public string sChannelName
		{
			get
			{
				return this._sChannelName;
			}
			set
			{
				this._sChannelName = value;
			}
		}

		public string sChannelIcon
		{
			get
			{
				return this._sChannelIcon;
			}
			set
			{
				this._sChannelIcon = value;
			}
		}

		public int iShareType
		{
			get
			{
				return this._iShareType;
			}
			set
			{
				this._iShareType = value;
			}
		}
		private int _iShareType;

		public long lComboNum
		{
			get
			{
				return this._lComboNum;
			}
			set
			{
				this._lComboNum = value;
			}
		}
		private long _lComboNum;

		/// <summary>
		/// The numeric fields use the two-argument Write, and the strings use a three-argument
		/// overload with false. Renumbering any tag would make data encoded under the old numbers
		/// decode into the wrong fields.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.lRoomId, 1);
			_os.Write(this.sNickName, 2, false);
			_os.Write(this.sChannelName, 3, false);
			_os.Write(this.sChannelIcon, 4, false);
			_os.Write(this.iShareType, 5);
			_os.Write(this.lComboNum, 6);
		}

		/// <summary>
		/// Each Read is passed the property's current value and false for the required flag. A
		/// notice that omits a tag therefore keeps the earlier value, for example "" for the
		/// strings or 0 for the numbers.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.lRoomId = _is.Read(this.lRoomId, 1, false);
			this.sNickName = _is.Read(this.sNickName, 2, false);
			this.sChannelName = _is.Read(this.sChannelName, 3, false);
			this.sChannelIcon = _is.Read(this.sChannelIcon, 4, false);
			this.iShareType = _is.Read(this.iShareType, 5, false);
			this.lComboNum = _is.Read(this.lComboNum, 6, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.lRoomId, "lRoomId");
			jceDisplayer.Display(this.sNickName, "sNickName");
			jceDisplayer.Display(this.sChannelName, "sChannelName");
			jceDisplayer.Display(this.sChannelIcon, "sChannelIcon");
			jceDisplayer.Display(this.iShareType, "iShareType");
			jceDisplayer.Display(this.lComboNum, "lComboNum");
		}

		/// <summary>
		/// The three string backing fields start as "" rather than null, so a notice built without
		/// them still has a string to write for tags 2 to 4.
		/// </summary>
		private string _sNickName = "";

		private string _sChannelName = "";

		private string _sChannelIcon = "";
	}
}
