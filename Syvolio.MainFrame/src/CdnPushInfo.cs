/*
 * Holds one CDN push record and moves it through the Jce tagged format: WriteTo sends six fields
 * under tags 0 to 5, ReadFrom takes them back under the same tags, and Display renders them as
 * text. The tag number given to each field is the wire contract, so WriteTo and ReadFrom must keep
 * the same number for a field, and the other side must use it too.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class CdnPushInfo : JceStruct
    {
		private int _iCdn;
		public int iCdn
		{
			get { return _iCdn; }
			set { _iCdn = value; }
			}

		/// <summary>
		/// The string fields start as empty strings rather than null, so a fresh instance already
		/// has text to write at tags 1, 3 and 5.
		/// </summary>
		private string _sUrlBase = "";
		public string sUrlBase
		{
			get { return _sUrlBase; }
			set { _sUrlBase = value; }
			}

		/// <summary>
		/// Neither list has an initializer, so each stays null until a caller or ReadFrom sets it.
		/// </summary>
		public List<string> vUrlBases { get; set; }

		private string _sCode = "";
		public string sCode
		{
			get { return _sCode; }
			set { _sCode = value; }
			}

		public List<string> vQuicsUrlBases { get; set; }

		private string _sQuicSNI = "";
		public string sQuicSNI
		{
			get { return _sQuicSNI; }
			set { _sQuicSNI = value; }
			}
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iCdn, 0);
			_os.Write(sUrlBase, 1);
			// The list goes through the general Write overload rather than a
			// typed one.
			_os.Write(vUrlBases, 2);
			_os.Write(sCode, 3);
			_os.Write(vQuicsUrlBases, 4);
			_os.Write(sQuicSNI, 5);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			// Each Read is handed the field's current value as its fallback, and false marks the
			// tag as optional.
			this.iCdn = _is.Read(this.iCdn, 0, false);
			this.sUrlBase = _is.Read(this.sUrlBase, 1, false);
			this.vUrlBases = _is.Read(this.vUrlBases, 2, false);
			this.sCode = _is.Read(this.sCode, 3, false);
			this.vQuicsUrlBases = _is.Read(this.vQuicsUrlBases, 4, false);
			this.sQuicSNI = _is.Read(this.sQuicSNI, 5, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCdn, "iCdn");
			_ds.Display(this.sUrlBase, "sUrlBase");
			_ds.Display(this.vUrlBases, "vUrlBases");
			_ds.Display(this.sCode, "sCode");
			_ds.Display(this.vQuicsUrlBases, "vQuicsUrlBases");
			_ds.Display(this.sQuicSNI, "sQuicSNI");
		}
	}
	
}
