/*
 * Describes an event room with a title, a long room id, an alias-like string named alise, a
 * weight, a long update time and a stream status. These are carried in Jce form under tags 0 to 5.
 * WriteTo, ReadFrom and Display use the same field order.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class EventRoomView : JceStruct
    {
		private string _title = "";
		public string title
		{
			get { return _title; }
			set { _title = value; }
			}

		/// <summary>
		/// The room id is a long at tag 1, so a peer must treat tag 1 as a long too.
		/// </summary>
		private long _roomId;
		public long roomId
		{
			get { return _roomId; }
			set { _roomId = value; }
			}

		/// <summary>
		/// alise is a string at tag 2, and it starts empty.
		/// </summary>
		private string _alise = "";
		public string alise
		{
			get { return _alise; }
			set { _alise = value; }
			}

		/// <summary>
		/// weight is an int at tag 3.
		/// </summary>
		private int _weight;
		public int weight
		{
			get { return _weight; }
			set { _weight = value; }
			}

		/// <summary>
		/// Long at tag 4.
		/// </summary>
		private long _updateTime;
		public long updateTime
		{
			get { return _updateTime; }
			set { _updateTime = value; }
			}

		private int _liveStreamStatus;
		public int liveStreamStatus
		{
			get { return _liveStreamStatus; }
			set { _liveStreamStatus = value; }
			}
	
		/// <summary>
		/// The tags run from 0 for title to 5 for liveStreamStatus.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(title, 0);
			_os.Write(roomId, 1);
			_os.Write(alise, 2);
			_os.Write(weight, 3);
			_os.Write(updateTime, 4);
			_os.Write(liveStreamStatus, 5);
		}
		
		/// <summary>
		/// The current values act as fallbacks, and false marks each tag as optional.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.title = _is.Read(this.title, 0, false);
			this.roomId = _is.Read(this.roomId, 1, false);
			this.alise = _is.Read(this.alise, 2, false);
			this.weight = _is.Read(this.weight, 3, false);
			this.updateTime = _is.Read(this.updateTime, 4, false);
			this.liveStreamStatus = _is.Read(this.liveStreamStatus, 5, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.title, "title");
			_ds.Display(this.roomId, "roomId");
			_ds.Display(this.alise, "alise");
			_ds.Display(this.weight, "weight");
			_ds.Display(this.updateTime, "updateTime");
			_ds.Display(this.liveStreamStatus, "liveStreamStatus");
		}
	}
	
}
