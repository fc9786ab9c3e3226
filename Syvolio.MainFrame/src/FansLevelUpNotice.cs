/*
 * Carries a room id, a user nickname and a fan level for a level-up notice, under Jce tags 0, 1
 * and 2, read back under the same tags.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class FansLevelUpNotice : JceStruct
    {
		/// <summary>
		/// The room id is a long at tag 0, and the nickname starts empty.
		/// </summary>
		private long _lRoomId;
		public long lRoomId
		{
			get { return _lRoomId; }
			set { _lRoomId = value; }
			}

		private string _sUserNick = "";
		public string sUserNick
		{
			get { return _sUserNick; }
			set { _sUserNick = value; }
			}

		private int _iFansLevel;
		public int iFansLevel
		{
			get { return _iFansLevel; }
			set { _iFansLevel = value; }
			}
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(lRoomId, 0);
			_os.Write(sUserNick, 1);
			_os.Write(iFansLevel, 2);
		}
		
		/// <summary>
		/// Each field is read under the same tag it was written with, and its current value is
		/// handed over as the fallback.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.lRoomId = _is.Read(this.lRoomId, 0, false);
			this.sUserNick = _is.Read(this.sUserNick, 1, false);
			this.iFansLevel = _is.Read(this.iFansLevel, 2, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lRoomId, "lRoomId");
			_ds.Display(this.sUserNick, "sUserNick");
			_ds.Display(this.iFansLevel, "iFansLevel");
		}
	}
	
}
