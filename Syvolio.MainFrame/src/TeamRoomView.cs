/*
 * Holds a team room entry: a long room id, a title, a second string named alise, a live stream
 * status code and a sort value. It round-trips these five fields through JCE tags 0 to 4 in
 * WriteTo and ReadFrom, and Display prints them.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class TeamRoomView : JceStruct
	{
		public long roomId
		{
			get
			{
				return this._roomId;
			}
			set
			{
				this._roomId = value;
			}
		}
		private long _roomId;

		public string title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		public string alise
		{
			get
			{
				return this._alise;
			}
			set
			{
				this._alise = value;
			}
		}

		public int liveStreamStatus
		{
			get
			{
				return this._liveStreamStatus;
			}
			set
			{
				this._liveStreamStatus = value;
			}
		}
		private int _liveStreamStatus;

		public int sort
		{
			get
			{
				return this._sort;
			}
			set
			{
				this._sort = value;
			}
		}
		private int _sort;

		/// <summary>
		/// The two strings sit between the numeric tags, at 1 and 2. Tag numbers, not this line
		/// order, are what ReadFrom matches on.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.roomId, 0);
			_os.Write(this.title, 1, false);
			_os.Write(this.alise, 2, false);
			_os.Write(this.liveStreamStatus, 3);
			_os.Write(this.sort, 4);
		}

		/// <summary>
		/// Each field is read as not required from the current value, so a stream without tag 2
		/// leaves alise as "".
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.roomId = _is.Read(this.roomId, 0, false);
			this.title = _is.Read(this.title, 1, false);
			this.alise = _is.Read(this.alise, 2, false);
			this.liveStreamStatus = _is.Read(this.liveStreamStatus, 3, false);
			this.sort = _is.Read(this.sort, 4, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.roomId, "roomId");
			jceDisplayer.Display(this.title, "title");
			jceDisplayer.Display(this.alise, "alise");
			jceDisplayer.Display(this.liveStreamStatus, "liveStreamStatus");
			jceDisplayer.Display(this.sort, "sort");
		}

		/// <summary>
		/// title and alise both start as "", so they are never null on a new instance.
		/// </summary>
		private string _title = "";

		private string _alise = "";
	}
}
