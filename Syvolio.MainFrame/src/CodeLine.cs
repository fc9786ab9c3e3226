/*
 * Describes one code line as a name code, a bit rate and a list of CodeLineInfo entries, carried
 * in Jce form under tags 0, 1 and 2. WriteTo, ReadFrom and Display walk the three fields in the
 * same order.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class CodeLine : JceStruct
    {
		private int _iNameCode;
		public int iNameCode
		{
			get { return _iNameCode; }
			set { _iNameCode = value; }
			}

		private int _iBitRate;
		public int iBitRate
		{
			get { return _iBitRate; }
			set { _iBitRate = value; }
			}

		/// <summary>
		/// This list is null until it is set or read, and it holds CodeLineInfo items. CodeLine2
		/// has the same tags but holds CodeLineInfo2, so the two types do not share a layout at tag
		/// 2.
		/// </summary>
		public List<CodeLineInfo> vCdns { get; set; }
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iNameCode, 0);
			_os.Write(iBitRate, 1);
			_os.Write(vCdns, 2);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			this.iNameCode = _is.Read(this.iNameCode, 0, false);
			this.iBitRate = _is.Read(this.iBitRate, 1, false);
			this.vCdns = _is.Read(this.vCdns, 2, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iNameCode, "iNameCode");
			_ds.Display(this.iBitRate, "iBitRate");
			_ds.Display(this.vCdns, "vCdns");
		}
	}
	
}
