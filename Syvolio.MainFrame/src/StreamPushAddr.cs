/*
 * Holds a push destination made of an int CDN selector, a base URL string and a stream key string,
 * encoded as JCE tags 0, 1 and 2. The class keeps the two strings separate and never joins them.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class StreamPushAddr : JceStruct
	{
		public int iCdn
		{
			get
			{
				return this._iCdn;
			}
			set
			{
				this._iCdn = value;
			}
		}
		private int _iCdn;

		public string sUrlBase
		{
			get
			{
				return this._sUrlBase;
			}
			set
			{
				this._sUrlBase = value;
			}
		}

		public string sStreamKey
		{
			get
			{
				return this._sStreamKey;
			}
			set
			{
				this._sStreamKey = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCdn, 0);
			_os.Write(this.sUrlBase, 1, false);
			_os.Write(this.sStreamKey, 2, false);
		}

		/// <summary>
		/// Each tag is optional on read, and the current value is passed in, so a missing string
		/// stays "".
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCdn = _is.Read(this.iCdn, 0, false);
			this.sUrlBase = _is.Read(this.sUrlBase, 1, false);
			this.sStreamKey = _is.Read(this.sStreamKey, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iCdn, "iCdn");
			jceDisplayer.Display(this.sUrlBase, "sUrlBase");
			jceDisplayer.Display(this.sStreamKey, "sStreamKey");
		}

		/// <summary>
		/// Both strings start as "" instead of null.
		/// </summary>
		private string _sUrlBase = "";

		private string _sStreamKey = "";
	}
}
