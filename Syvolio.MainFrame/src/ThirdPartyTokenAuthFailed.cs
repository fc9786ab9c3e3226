using Wup.Jce;

namespace Syvolio
{
	/// <summary>
	/// Wraps a single int type code as JCE tag 0, with matching WriteTo, ReadFrom and Display.
	/// </summary>
	public sealed class ThirdPartyTokenAuthFailed : JceStruct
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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The tag is read as optional, so a missing value leaves iType at 0.
			this.iType = _is.Read(this.iType, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(this.iType, "iType");
		}
	}
}
