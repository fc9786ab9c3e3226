/*
 * Bundles the parameters for starting a live session (a nested BaseParam, a version string, room
 * type and id, theme, business type, an lcid value and an announcement) and moves them through JCE
 * tags 0 to 7. The caller fills the properties and calls WriteTo. ReadFrom restores the same tags,
 * and Display prints them in that order.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class StartLiveParam : JceStruct
	{
		/// <summary>
		/// This auto-property has no initializer, so it stays null unless it is assigned or read
		/// from a stream. WriteTo hands it to the stream as the tag 0 struct.
		/// </summary>
		public BaseParam baseParam { get; set; }

		public string versionCode
		{
			get
			{
				return this._versionCode;
			}
			set
			{
				this._versionCode = value;
			}
		}

		/// <summary>
		/// Its backing field is declared near the end of the class with no initializer, so it
		/// starts at 0 like the other numeric fields.
		/// </summary>
		public long roomType
		{
			get
			{
				return this._roomType;
			}
			set
			{
				this._roomType = value;
			}
		}

		public long roomId
		{
			get
			{
				return this._roomId;
			}
			set
			{
				this._roomId = value;
			}
		}
		private long _roomId;

		public string roomTheme
		{
			get
			{
				return this._roomTheme;
			}
			set
			{
				this._roomTheme = value;
			}
		}

		public int businessType
		{
			get
			{
				return this._businessType;
			}
			set
			{
				this._businessType = value;
			}
		}
		private int _businessType;

		public int lcid
		{
			get
			{
				return this._lcid;
			}
			set
			{
				this._lcid = value;
			}
		}
		private int _lcid;

		public string anchorAnnouncement
		{
			get
			{
				return this._anchorAnnouncement;
			}
			set
			{
				this._anchorAnnouncement = value;
			}
		}

		/// <summary>
		/// Tag 0 is the nested struct, followed by alternating strings and numbers. roomType and
		/// roomId go through the long overload, and businessType and lcid through the int overload.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.baseParam, 0);
			_os.Write(this.versionCode, 1, false);
			_os.Write(this.roomType, 2);
			_os.Write(this.roomId, 3);
			_os.Write(this.roomTheme, 4, false);
			_os.Write(this.businessType, 5);
			_os.Write(this.lcid, 6);
			_os.Write(this.anchorAnnouncement, 7, false);
		}

		/// <summary>
		/// Each Read passes the current value and false, so any tag that is absent from the input
		/// leaves its property unchanged.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.baseParam = _is.Read<BaseParam>(this.baseParam, 0, false);
			this.versionCode = _is.Read(this.versionCode, 1, false);
			this.roomType = _is.Read(this.roomType, 2, false);
			this.roomId = _is.Read(this.roomId, 3, false);
			this.roomTheme = _is.Read(this.roomTheme, 4, false);
			this.businessType = _is.Read(this.businessType, 5, false);
			this.lcid = _is.Read(this.lcid, 6, false);
			this.anchorAnnouncement = _is.Read(this.anchorAnnouncement, 7, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<BaseParam>(this.baseParam, "baseParam");
			jceDisplayer.Display(this.versionCode, "versionCode");
			jceDisplayer.Display(this.roomType, "roomType");
			jceDisplayer.Display(this.roomId, "roomId");
			jceDisplayer.Display(this.roomTheme, "roomTheme");
			jceDisplayer.Display(this.businessType, "businessType");
			jceDisplayer.Display(this.lcid, "lcid");
			jceDisplayer.Display(this.anchorAnnouncement, "anchorAnnouncement");
		}

		/// <summary>
		/// The three string fields start as "", so a parameter object filled only with ids still
		/// carries empty strings for tags 1, 4 and 7.
		/// </summary>
		private string _versionCode = "";

		private long _roomType;

		private string _roomTheme = "";

		private string _anchorAnnouncement = "";
	}
}
