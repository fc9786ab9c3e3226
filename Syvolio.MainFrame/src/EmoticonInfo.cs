/*
 * Describes one emoticon with a name, a URL, a position, a use flag, a level, a status, an id, a
 * long remaining time, a description, a sort key, a list of room ids and a type. These twelve
 * fields are carried in Jce form under tags 0 to 11. EmoticonGroup holds a list of these at its
 * own tag 3.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class EmoticonInfo : JceStruct
    {
		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
			}

		private string _sUrl = "";
		public string sUrl
		{
			get { return _sUrl; }
			set { _sUrl = value; }
			}

		private int _iPosition;
		public int iPosition
		{
			get { return _iPosition; }
			set { _iPosition = value; }
			}

		/// <summary>
		/// This is a bool at tag 3 and starts false.
		/// </summary>
		private bool _bCanUse;
		public bool bCanUse
		{
			get { return _bCanUse; }
			set { _bCanUse = value; }
			}

		private int _iLevel;
		public int iLevel
		{
			get { return _iLevel; }
			set { _iLevel = value; }
			}

		/// <summary>
		/// iStatus is an int at tag 5, placed between iLevel at tag 4 and iEmoticonId at tag 6.
		/// </summary>
		private int _iStatus;
		public int iStatus
		{
			get { return _iStatus; }
			set { _iStatus = value; }
			}

		private int _iEmoticonId;
		public int iEmoticonId
		{
			get { return _iEmoticonId; }
			set { _iEmoticonId = value; }
			}

		/// <summary>
		/// Long at tag 7.
		/// </summary>
		private long _lLeftTime;
		public long lLeftTime
		{
			get { return _lLeftTime; }
			set { _lLeftTime = value; }
			}

		private string _sDesc = "";
		public string sDesc
		{
			get { return _sDesc; }
			set { _sDesc = value; }
			}

		private int _iSort;
		public int iSort
		{
			get { return _iSort; }
			set { _iSort = value; }
			}

		/// <summary>
		/// The room ids are a list of longs at tag 10, and the list is null until it is set or
		/// read.
		/// </summary>
		public List<long> vRoomId { get; set; }

		/// <summary>
		/// iType comes last, at tag 11, after the room list.
		/// </summary>
		private int _iType;
		public int iType
		{
			get { return _iType; }
			set { _iType = value; }
			}
	
		/// <summary>
		/// The fields are written in tag order from sName at 0 to iType at 11, and tag 7 carries a
		/// long.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(sName, 0);
			_os.Write(sUrl, 1);
			_os.Write(iPosition, 2);
			_os.Write(bCanUse, 3);
			_os.Write(iLevel, 4);
			_os.Write(iStatus, 5);
			_os.Write(iEmoticonId, 6);
			_os.Write(lLeftTime, 7);
			_os.Write(sDesc, 8);
			_os.Write(iSort, 9);
			_os.Write(vRoomId, 10);
			_os.Write(iType, 11);
		}
		
		/// <summary>
		/// Each Read is given the current value and the same tag as in WriteTo, with false marking
		/// the tag as optional.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.sName = _is.Read(this.sName, 0, false);
			this.sUrl = _is.Read(this.sUrl, 1, false);
			this.iPosition = _is.Read(this.iPosition, 2, false);
			this.bCanUse = _is.Read(this.bCanUse, 3, false);
			this.iLevel = _is.Read(this.iLevel, 4, false);
			this.iStatus = _is.Read(this.iStatus, 5, false);
			this.iEmoticonId = _is.Read(this.iEmoticonId, 6, false);
			this.lLeftTime = _is.Read(this.lLeftTime, 7, false);
			this.sDesc = _is.Read(this.sDesc, 8, false);
			this.iSort = _is.Read(this.iSort, 9, false);
			// The room list is read at tag 10 with its current value, null on a new object, as the
			// fallback.
			this.vRoomId = _is.Read(this.vRoomId, 10, false);
			this.iType = _is.Read(this.iType, 11, false);
		}
		
		/// <summary>
		/// Display prints all twelve fields by name in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sName, "sName");
			_ds.Display(this.sUrl, "sUrl");
			_ds.Display(this.iPosition, "iPosition");
			_ds.Display(this.bCanUse, "bCanUse");
			_ds.Display(this.iLevel, "iLevel");
			_ds.Display(this.iStatus, "iStatus");
			_ds.Display(this.iEmoticonId, "iEmoticonId");
			_ds.Display(this.lLeftTime, "lLeftTime");
			_ds.Display(this.sDesc, "sDesc");
			_ds.Display(this.iSort, "iSort");
			_ds.Display(this.vRoomId, "vRoomId");
			_ds.Display(this.iType, "iType");
		}
	}
	
}
