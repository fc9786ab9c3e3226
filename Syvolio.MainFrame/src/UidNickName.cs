/*
 * Pairs a long user id with a nickname string and converts them to and from JCE tags 0 and 1.
 * Display prints both fields in tag order.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class UidNickName : JceStruct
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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sNickName, 1, false);
		}

		/// <summary>
		/// Both tags are optional on read, starting from the current values.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sNickName = _is.Read(this.sNickName, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sNickName, "sNickName");
		}

		/// <summary>
		/// The nickname starts as "", so an instance with only a uid still writes a string for tag
		/// 1.
		/// </summary>
		private string _sNickName = "";
	}
}
