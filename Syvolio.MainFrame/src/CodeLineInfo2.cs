/*
 * Holds a CDN type code, a list of CdnUrlInfo entries and a second type code, carried in Jce form
 * under tags 0, 1 and 2.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class CodeLineInfo2 : JceStruct
    {
		private int _iCdnType;
		public int iCdnType
		{
			get { return _iCdnType; }
			set { _iCdnType = value; }
			}

		/// <summary>
		/// The URL list has no initializer and is null until it is set. Each CdnUrlInfo in it
		/// carries its own tags 0 and 1 inside this tag 1.
		/// </summary>
		public List<CdnUrlInfo> vCdnUrls { get; set; }

		private int _iCdnTypeHY;
		public int iCdnTypeHY
		{
			get { return _iCdnTypeHY; }
			set { _iCdnTypeHY = value; }
			}
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iCdnType, 0);
			_os.Write(vCdnUrls, 1);
			_os.Write(iCdnTypeHY, 2);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			this.iCdnType = _is.Read(this.iCdnType, 0, false);
			this.vCdnUrls = _is.Read(this.vCdnUrls, 1, false);
			this.iCdnTypeHY = _is.Read(this.iCdnTypeHY, 2, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCdnType, "iCdnType");
			_ds.Display(this.vCdnUrls, "vCdnUrls");
			_ds.Display(this.iCdnTypeHY, "iCdnTypeHY");
		}
	}
	
}
