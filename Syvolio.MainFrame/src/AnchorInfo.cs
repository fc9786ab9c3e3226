using System.Text;
using Wup.Jce;

namespace Syvolio
{
	/// <summary>
	/// The anchor a permission check is about, tag 2 of BlackWhiteListReq. The fields and their
	/// tags follow the order in which the client fills them (uid, language, room type, country,
	/// room id).
	/// </summary>
	public sealed class AnchorInfo : JceStruct
	{
		public long lUid { get; set; }

		public string sLang { get; set; } = "";

		public long lRoomType { get; set; }

		public string sCountry { get; set; } = "";

		public long lRoomId { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sLang, 1, false);
			_os.Write(this.lRoomType, 2);
			_os.Write(this.sCountry, 3, false);
			_os.Write(this.lRoomId, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sLang = _is.Read(this.sLang, 1, false);
			this.lRoomType = _is.Read(this.lRoomType, 2, false);
			this.sCountry = _is.Read(this.sCountry, 3, false);
			this.lRoomId = _is.Read(this.lRoomId, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sLang, "sLang");
			_ds.Display(this.lRoomType, "lRoomType");
			_ds.Display(this.sCountry, "sCountry");
			_ds.Display(this.lRoomId, "lRoomId");
		}
	}
}
