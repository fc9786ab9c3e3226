/*
 * Carries two int-to-string maps, mStatus and mShowStatus, encoded as JCE tags 0 and 1. Neither
 * auto-property has an initializer, so both are null until they are assigned or read.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class ThirdPartyRepushSwitchChange : JceStruct
	{
		public System.Collections.Generic.Dictionary<int, string> mStatus { get; set; }

		public System.Collections.Generic.Dictionary<int, string> mShowStatus { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.mStatus, 0);
			_os.Write(this.mShowStatus, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each map is read with the current reference passed in and the required flag false.
			this.mStatus = _is.Read<System.Collections.Generic.Dictionary<int, string>>(this.mStatus, 0, false);
			this.mShowStatus = _is.Read<System.Collections.Generic.Dictionary<int, string>>(this.mShowStatus, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			// The two-type-argument Display overload prints each map's keys and values under its
			// name.
			jceDisplayer.Display<int, string>(this.mStatus, "mStatus");
			jceDisplayer.Display<int, string>(this.mShowStatus, "mShowStatus");
		}
	}
}
