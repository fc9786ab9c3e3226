/*
 * Describes a special prop entry as a type code, a list of strings tied to that type, a nested
 * PropsItem and a config id, all encoded and decoded as JCE tags 0 to 3. vDataByType and
 * tSpecPropItem are auto-properties with no initializer, so unlike the int fields they are null
 * until they are assigned or read.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class SpecPropItem : JceStruct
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

		public System.Collections.Generic.List<string> vDataByType { get; set; }

		public PropsItem tSpecPropItem { get; set; }

		public int iConfigId
		{
			get
			{
				return this._iConfigId;
			}
			set
			{
				this._iConfigId = value;
			}
		}
		private int _iConfigId;

		/// <summary>
		/// Tag order here must match ReadFrom. Tag 1 is a string list and tag 2 a nested struct,
		/// written in between the two ints.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.vDataByType, 1);
			_os.Write(this.tSpecPropItem, 2);
			_os.Write(this.iConfigId, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iType = _is.Read(this.iType, 0, false);
			// Reading the list and the struct with generic Read calls passes in the current value,
			// which is null on a fresh instance.
			this.vDataByType = _is.Read<System.Collections.Generic.List<string>>(this.vDataByType, 1, false);
			this.tSpecPropItem = _is.Read<PropsItem>(this.tSpecPropItem, 2, false);
			this.iConfigId = _is.Read(this.iConfigId, 3, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iType, "iType");
			jceDisplayer.Display<string>(this.vDataByType, "vDataByType");
			jceDisplayer.Display<PropsItem>(this.tSpecPropItem, "tSpecPropItem");
			jceDisplayer.Display(this.iConfigId, "iConfigId");
		}
	}
}
