/*
 * Describes a stream's format as width, height, frame rate and bandwidth integers plus video and
 * audio code strings, and converts it to and from JCE tags 0 to 5. The class stores these numbers
 * exactly as given. It does not check ranges, so zero or negative sizes pass through WriteTo and
 * ReadFrom unchanged.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class StreamInfo : JceStruct
	{
		public int iWidth
		{
			get
			{
				return this._iWidth;
			}
			set
			{
				this._iWidth = value;
			}
		}
		private int _iWidth;

		public int iHeight
		{
			get
			{
				return this._iHeight;
			}
			set
			{
				this._iHeight = value;
			}
		}
		private int _iHeight;

		public int iFrameRate
		{
			get
			{
				return this._iFrameRate;
			}
			set
			{
				this._iFrameRate = value;
			}
		}
		private int _iFrameRate;

		public int iBandWidth
		{
			get
			{
				return this._iBandWidth;
			}
			set
			{
				this._iBandWidth = value;
			}
		}
		private int _iBandWidth;

		public string sVideoCode
		{
			get
			{
				return this._sVideoCode;
			}
			set
			{
				this._sVideoCode = value;
			}
		}

		public string sAudioCode
		{
			get
			{
				return this._sAudioCode;
			}
			set
			{
				this._sAudioCode = value;
			}
		}

		/// <summary>
		/// The four ints take tags 0 to 3 and the two strings take tags 4 and 5. ReadFrom must keep
		/// exactly this tag-to-field mapping.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iWidth, 0);
			_os.Write(this.iHeight, 1);
			_os.Write(this.iFrameRate, 2);
			_os.Write(this.iBandWidth, 3);
			_os.Write(this.sVideoCode, 4, false);
			_os.Write(this.sAudioCode, 5, false);
		}

		/// <summary>
		/// Reads are not required and start from the current value, so a partial stream leaves the
		/// missing dimensions at 0 and the missing codes at "".
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iWidth = _is.Read(this.iWidth, 0, false);
			this.iHeight = _is.Read(this.iHeight, 1, false);
			this.iFrameRate = _is.Read(this.iFrameRate, 2, false);
			this.iBandWidth = _is.Read(this.iBandWidth, 3, false);
			this.sVideoCode = _is.Read(this.sVideoCode, 4, false);
			this.sAudioCode = _is.Read(this.sAudioCode, 5, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iWidth, "iWidth");
			jceDisplayer.Display(this.iHeight, "iHeight");
			jceDisplayer.Display(this.iFrameRate, "iFrameRate");
			jceDisplayer.Display(this.iBandWidth, "iBandWidth");
			jceDisplayer.Display(this.sVideoCode, "sVideoCode");
			jceDisplayer.Display(this.sAudioCode, "sAudioCode");
		}

		/// <summary>
		/// Both code strings default to "" so that Write always receives a string, even on an
		/// untouched instance.
		/// </summary>
		private string _sVideoCode = "";

		private string _sAudioCode = "";
	}
}
