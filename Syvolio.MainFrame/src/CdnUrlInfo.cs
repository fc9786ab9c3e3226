/*
 * Pairs a media-type number with a URL and carries them in Jce form under tags 0 and 1, reading
 * them back under the same tags and printing them by name.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class CdnUrlInfo : JceStruct
    {
		private int _imediaType;
		public int imediaType
		{
			get { return _imediaType; }
			set { _imediaType = value; }
			}

		private string _smediaUrl = "";
		public string smediaUrl
		{
			get { return _smediaUrl; }
			set { _smediaUrl = value; }
			}
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(imediaType, 0);
			_os.Write(smediaUrl, 1);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			// The current values go to Read as fallbacks for optional tags, so a new object starts
			// from 0 and an empty string.
			this.imediaType = _is.Read(this.imediaType, 0, false);
			this.smediaUrl = _is.Read(this.smediaUrl, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.imediaType, "imediaType");
			_ds.Display(this.smediaUrl, "smediaUrl");
		}
	}
	
}
