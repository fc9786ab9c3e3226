/*
 * Holds one page of message sessions together with a sync key and a completion flag, and converts
 * it to and from the tagged JCE form. WriteTo emits tags 0 to 2, ReadFrom reads the same tags back
 * into the properties, and Display renders the same three fields as text.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class SessionHistoryRsp : JceStruct
	{
		/// <summary>
		/// This auto-property has no initializer, so it is null on a new instance until it is
		/// assigned or filled by ReadFrom.
		/// </summary>
		public System.Collections.Generic.List<MsgSession> vMsgSession { get; set; }

		public string sSyncKey
		{
			get
			{
				return this._sSyncKey;
			}
			set
			{
				this._sSyncKey = value;
			}
		}

		public bool bOver
		{
			get
			{
				return this._bOver;
			}
			set
			{
				this._bOver = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vMsgSession, 0);
			_os.Write(this.sSyncKey, 1, false);
			_os.Write(this.bOver, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each Read receives the property's current value and false as the required flag, so a
			// missing tag leaves the field at what the instance already held.
			this.vMsgSession = _is.Read<System.Collections.Generic.List<MsgSession>>(this.vMsgSession, 0, false);
			this.sSyncKey = _is.Read(this.sSyncKey, 1, false);
			this.bOver = _is.Read(this.bOver, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<MsgSession>(this.vMsgSession, "vMsgSession");
			jceDisplayer.Display(this.sSyncKey, "sSyncKey");
			jceDisplayer.Display(this.bOver, "bOver");
		}

		private string _sSyncKey = "";

		/// <summary>
		/// This field starts true rather than false, so a new response reports true for bOver until
		/// something overwrites it.
		/// </summary>
		private bool _bOver = true;
	}
}
