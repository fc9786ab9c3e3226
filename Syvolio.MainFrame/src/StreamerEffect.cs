/*
 * Describes one streamer effect: a level, a duration, a URL, a min and max pair, a terminal type
 * and a record id. WriteTo, ReadFrom and Display all handle these as JCE tags 0 to 6 in that
 * order. Every numeric field is an int that starts at 0, and the single string starts as "".
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class StreamerEffect : JceStruct
	{
		public int iLevel
		{
			get
			{
				return this._iLevel;
			}
			set
			{
				this._iLevel = value;
			}
		}
		private int _iLevel;

		public int iDurationMS
		{
			get
			{
				return this._iDurationMS;
			}
			set
			{
				this._iDurationMS = value;
			}
		}
		private int _iDurationMS;

		public string sUrl
		{
			get
			{
				return this._sUrl;
			}
			set
			{
				this._sUrl = value;
			}
		}

		/// <summary>
		/// iMin and iMax are stored independently. Nothing here requires iMin to be at most iMax,
		/// so callers that use them as a range must check that themselves.
		/// </summary>
		public int iMin
		{
			get
			{
				return this._iMin;
			}
			set
			{
				this._iMin = value;
			}
		}
		private int _iMin;

		public int iMax
		{
			get
			{
				return this._iMax;
			}
			set
			{
				this._iMax = value;
			}
		}
		private int _iMax;

		public int iTerminalType
		{
			get
			{
				return this._iTerminalType;
			}
			set
			{
				this._iTerminalType = value;
			}
		}
		private int _iTerminalType;

		public int iRecordId
		{
			get
			{
				return this._iRecordId;
			}
			set
			{
				this._iRecordId = value;
			}
		}
		private int _iRecordId;

		/// <summary>
		/// sUrl at tag 2 is the only string and uses the three-argument Write. The six ints use the
		/// two-argument form.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iLevel, 0);
			_os.Write(this.iDurationMS, 1);
			_os.Write(this.sUrl, 2, false);
			_os.Write(this.iMin, 3);
			_os.Write(this.iMax, 4);
			_os.Write(this.iTerminalType, 5);
			_os.Write(this.iRecordId, 6);
		}

		/// <summary>
		/// Reading leaves any absent tag at the value already in the field, for example 0 for a
		/// missing iRecordId.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iLevel = _is.Read(this.iLevel, 0, false);
			this.iDurationMS = _is.Read(this.iDurationMS, 1, false);
			this.sUrl = _is.Read(this.sUrl, 2, false);
			this.iMin = _is.Read(this.iMin, 3, false);
			this.iMax = _is.Read(this.iMax, 4, false);
			this.iTerminalType = _is.Read(this.iTerminalType, 5, false);
			this.iRecordId = _is.Read(this.iRecordId, 6, false);
		}

		/// <summary>
		/// Display follows tag order, which keeps printed output lined up with the encoded layout.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iLevel, "iLevel");
			jceDisplayer.Display(this.iDurationMS, "iDurationMS");
			jceDisplayer.Display(this.sUrl, "sUrl");
			jceDisplayer.Display(this.iMin, "iMin");
			jceDisplayer.Display(this.iMax, "iMax");
			jceDisplayer.Display(this.iTerminalType, "iTerminalType");
			jceDisplayer.Display(this.iRecordId, "iRecordId");
		}

		private string _sUrl = "";
	}
}
