/*
 * Models one room card for a live view: an id, a country code and name, an anchor id, several
 * image and media strings, a nickname, a group of notPlay fields and a status code. WriteTo,
 * ReadFrom and Display each walk the same thirteen fields in tag order 0 to 12. When a field is
 * added, it needs a new unused tag in all three methods, or it will not survive a round trip.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class StarLiveRoomView : JceStruct
	{
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}
		private int _id;

		public string countryCode
		{
			get
			{
				return this._countryCode;
			}
			set
			{
				this._countryCode = value;
			}
		}

		public string countryName
		{
			get
			{
				return this._countryName;
			}
			set
			{
				this._countryName = value;
			}
		}

		/// <summary>
		/// This field is a 64-bit value, so it is written and read through the long overloads,
		/// while id and status use int.
		/// </summary>
		public long anchorUdbid
		{
			get
			{
				return this._anchorUdbid;
			}
			set
			{
				this._anchorUdbid = value;
			}
		}
		private long _anchorUdbid;

		public string backgroundImage
		{
			get
			{
				return this._backgroundImage;
			}
			set
			{
				this._backgroundImage = value;
			}
		}

		public string headImage
		{
			get
			{
				return this._headImage;
			}
			set
			{
				this._headImage = value;
			}
		}

		public string mediaContent
		{
			get
			{
				return this._mediaContent;
			}
			set
			{
				this._mediaContent = value;
			}
		}

		public string nickName
		{
			get
			{
				return this._nickName;
			}
			set
			{
				this._nickName = value;
			}
		}

		/// <summary>
		/// notPlayPic, notPlayStatus, notPlayType and notPlayVideo are stored as four independent
		/// values. Nothing in this class links the type code to which of the picture or video
		/// strings is filled.
		/// </summary>
		public string notPlayPic
		{
			get
			{
				return this._notPlayPic;
			}
			set
			{
				this._notPlayPic = value;
			}
		}

		public int notPlayStatus
		{
			get
			{
				return this._notPlayStatus;
			}
			set
			{
				this._notPlayStatus = value;
			}
		}
		private int _notPlayStatus;

		public int notPlayType
		{
			get
			{
				return this._notPlayType;
			}
			set
			{
				this._notPlayType = value;
			}
		}
		private int _notPlayType;

		public string notPlayVideo
		{
			get
			{
				return this._notPlayVideo;
			}
			set
			{
				this._notPlayVideo = value;
			}
		}

		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
		private int _status;

		/// <summary>
		/// Strings go through the three-argument Write with false and numbers through the
		/// two-argument form. Tags 0 to 12 are contiguous here, so a new field would take tag 13.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.id, 0);
			_os.Write(this.countryCode, 1, false);
			_os.Write(this.countryName, 2, false);
			_os.Write(this.anchorUdbid, 3);
			_os.Write(this.backgroundImage, 4, false);
			_os.Write(this.headImage, 5, false);
			_os.Write(this.mediaContent, 6, false);
			_os.Write(this.nickName, 7, false);
			_os.Write(this.notPlayPic, 8, false);
			_os.Write(this.notPlayStatus, 9);
			_os.Write(this.notPlayType, 10);
			_os.Write(this.notPlayVideo, 11, false);
			_os.Write(this.status, 12);
		}

		/// <summary>
		/// Every tag is read as not required, with the property's current value passed in. A stream
		/// that carries only some tags leaves the others as they were, for example "" for the eight
		/// strings and 0 for id, anchorUdbid, notPlayStatus, notPlayType and status.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.id = _is.Read(this.id, 0, false);
			this.countryCode = _is.Read(this.countryCode, 1, false);
			this.countryName = _is.Read(this.countryName, 2, false);
			this.anchorUdbid = _is.Read(this.anchorUdbid, 3, false);
			this.backgroundImage = _is.Read(this.backgroundImage, 4, false);
			this.headImage = _is.Read(this.headImage, 5, false);
			this.mediaContent = _is.Read(this.mediaContent, 6, false);
			this.nickName = _is.Read(this.nickName, 7, false);
			this.notPlayPic = _is.Read(this.notPlayPic, 8, false);
			this.notPlayStatus = _is.Read(this.notPlayStatus, 9, false);
			this.notPlayType = _is.Read(this.notPlayType, 10, false);
			this.notPlayVideo = _is.Read(this.notPlayVideo, 11, false);
			this.status = _is.Read(this.status, 12, false);
		}

		/// <summary>
		/// Output order follows tag order, so logs list the fields exactly as they appear on the
		/// wire.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.id, "id");
			jceDisplayer.Display(this.countryCode, "countryCode");
			jceDisplayer.Display(this.countryName, "countryName");
			jceDisplayer.Display(this.anchorUdbid, "anchorUdbid");
			jceDisplayer.Display(this.backgroundImage, "backgroundImage");
			jceDisplayer.Display(this.headImage, "headImage");
			jceDisplayer.Display(this.mediaContent, "mediaContent");
			jceDisplayer.Display(this.nickName, "nickName");
			jceDisplayer.Display(this.notPlayPic, "notPlayPic");
			jceDisplayer.Display(this.notPlayStatus, "notPlayStatus");
			jceDisplayer.Display(this.notPlayType, "notPlayType");
			jceDisplayer.Display(this.notPlayVideo, "notPlayVideo");
			jceDisplayer.Display(this.status, "status");
		}

		/// <summary>
		/// All eight string backing fields start as "", so a freshly created view writes empty
		/// strings rather than nulls for any field that was never set.
		/// </summary>
		private string _countryCode = "";

		private string _countryName = "";

		private string _backgroundImage = "";

		private string _headImage = "";

		private string _mediaContent = "";

		private string _nickName = "";

		private string _notPlayPic = "";

		private string _notPlayVideo = "";
	}
}
