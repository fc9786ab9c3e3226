/*
 * Holds a CDN type code, three stream URLs and a second type code, written in Jce form under tags
 * 0 to 4 and read back under the same tags. The URLs start as empty strings, and ReadFrom passes
 * each current value as the fallback for an optional tag.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class CodeLineInfo : JceStruct
    {
		private int _iCdnType;
		public int iCdnType
		{
			get { return _iCdnType; }
			set { _iCdnType = value; }
			}

		private string _sFlvUrl = "";
		public string sFlvUrl
		{
			get { return _sFlvUrl; }
			set { _sFlvUrl = value; }
			}

		private string _sHlsUrl = "";
		public string sHlsUrl
		{
			get { return _sHlsUrl; }
			set { _sHlsUrl = value; }
			}

		private string _sRtmpUrl = "";
		public string sRtmpUrl
		{
			get { return _sRtmpUrl; }
			set { _sRtmpUrl = value; }
			}

		/// <summary>
		/// This field is an int like iCdnType, but it sits at tag 4 after the URLs, so giving it a
		/// different number would change the wire layout.
		/// </summary>
		private int _iCdnTypeHY;
		public int iCdnTypeHY
		{
			get { return _iCdnTypeHY; }
			set { _iCdnTypeHY = value; }
			}
	
		/// <summary>
		/// The tag for each field here must equal the tag that ReadFrom uses for that field, for
		/// example tag 3 for sRtmpUrl in both places.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iCdnType, 0);
			_os.Write(sFlvUrl, 1);
			_os.Write(sHlsUrl, 2);
			_os.Write(sRtmpUrl, 3);
			_os.Write(iCdnTypeHY, 4);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			this.iCdnType = _is.Read(this.iCdnType, 0, false);
			this.sFlvUrl = _is.Read(this.sFlvUrl, 1, false);
			this.sHlsUrl = _is.Read(this.sHlsUrl, 2, false);
			this.sRtmpUrl = _is.Read(this.sRtmpUrl, 3, false);
			this.iCdnTypeHY = _is.Read(this.iCdnTypeHY, 4, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCdnType, "iCdnType");
			_ds.Display(this.sFlvUrl, "sFlvUrl");
			_ds.Display(this.sHlsUrl, "sHlsUrl");
			_ds.Display(this.sRtmpUrl, "sRtmpUrl");
			_ds.Display(this.iCdnTypeHY, "iCdnTypeHY");
		}
	}
	
}
