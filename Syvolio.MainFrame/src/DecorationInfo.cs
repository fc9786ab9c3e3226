/*
 * Describes a decoration with ints for the app, view, days, sort, rank, fan level, position and
 * record id, plus a byte list, a name, an icon URL and one long badge id. The fields are written
 * in Jce form under tags 0 to 11 and read back under the same tags. Display prints them in that
 * same order. A field's tag is fixed by its place in WriteTo and ReadFrom, so these two must
 * change together.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class DecorationInfo : JceStruct
    {
		private int _iAppId;
		public int iAppId
		{
			get { return _iAppId; }
			set { _iAppId = value; }
			}

		/// <summary>
		/// This is an int at tag 1, sent right after iAppId at tag 0.
		/// </summary>
		private int _iViewType;
		public int iViewType
		{
			get { return _iViewType; }
			set { _iViewType = value; }
			}

		/// <summary>
		/// Kept as a list of bytes. ReadFrom reads tag 2 as List&lt;byte&gt;, the property's type.
		/// </summary>
		public List<byte> vData { get; set; }

		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
			}

		/// <summary>
		/// This is an int at tag 4, between sName at tag 3 and iSort at tag 5.
		/// </summary>
		private int _iAvailableDays;
		public int iAvailableDays
		{
			get { return _iAvailableDays; }
			set { _iAvailableDays = value; }
			}

		private int _iSort;
		public int iSort
		{
			get { return _iSort; }
			set { _iSort = value; }
			}

		/// <summary>
		/// iRank is an int at tag 6, and it is separate from iSort at tag 5.
		/// </summary>
		private int _iRank;
		public int iRank
		{
			get { return _iRank; }
			set { _iRank = value; }
			}

		private string _sIconUrl = "";
		public string sIconUrl
		{
			get { return _sIconUrl; }
			set { _sIconUrl = value; }
			}

		/// <summary>
		/// The one long among int fields, at tag 8. The peer's type for the tag must follow any
		/// type change.
		/// </summary>
		private long _lFansBadgeId;
		public long lFansBadgeId
		{
			get { return _lFansBadgeId; }
			set { _lFansBadgeId = value; }
			}

		private int _iFansLevel;
		public int iFansLevel
		{
			get { return _iFansLevel; }
			set { _iFansLevel = value; }
			}

		private int _iPositionType;
		public int iPositionType
		{
			get { return _iPositionType; }
			set { _iPositionType = value; }
			}

		private int _iRecordId;
		public int iRecordId
		{
			get { return _iRecordId; }
			set { _iRecordId = value; }
			}
	
		/// <summary>
		/// Twelve values are written, from iAppId at tag 0 to iRecordId at tag 11.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iAppId, 0);
			_os.Write(iViewType, 1);
			_os.Write(vData, 2);
			_os.Write(sName, 3);
			_os.Write(iAvailableDays, 4);
			_os.Write(iSort, 5);
			_os.Write(iRank, 6);
			_os.Write(sIconUrl, 7);
			_os.Write(lFansBadgeId, 8);
			_os.Write(iFansLevel, 9);
			_os.Write(iPositionType, 10);
			_os.Write(iRecordId, 11);
		}
		
		/// <summary>
		/// Each field is read with its current value as the fallback and the same tag that WriteTo
		/// used.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.iAppId = _is.Read(this.iAppId, 0, false);
			this.iViewType = _is.Read(this.iViewType, 1, false);
			// vData starts as null, so with no initializer the fallback that goes to Read for tag
			// 2 is null.
			this.vData = _is.Read(this.vData, 2, false);
			this.sName = _is.Read(this.sName, 3, false);
			this.iAvailableDays = _is.Read(this.iAvailableDays, 4, false);
			this.iSort = _is.Read(this.iSort, 5, false);
			this.iRank = _is.Read(this.iRank, 6, false);
			this.sIconUrl = _is.Read(this.sIconUrl, 7, false);
			// This field is read as a long, which matches the long that WriteTo writes at tag 8.
			this.lFansBadgeId = _is.Read(this.lFansBadgeId, 8, false);
			this.iFansLevel = _is.Read(this.iFansLevel, 9, false);
			this.iPositionType = _is.Read(this.iPositionType, 10, false);
			this.iRecordId = _is.Read(this.iRecordId, 11, false);
		}
		
		/// <summary>
		/// Display lists all twelve fields in tag order, so the printed order matches the order on
		/// the wire.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iAppId, "iAppId");
			_ds.Display(this.iViewType, "iViewType");
			_ds.Display(this.vData, "vData");
			_ds.Display(this.sName, "sName");
			_ds.Display(this.iAvailableDays, "iAvailableDays");
			_ds.Display(this.iSort, "iSort");
			_ds.Display(this.iRank, "iRank");
			_ds.Display(this.sIconUrl, "sIconUrl");
			_ds.Display(this.lFansBadgeId, "lFansBadgeId");
			_ds.Display(this.iFansLevel, "iFansLevel");
			_ds.Display(this.iPositionType, "iPositionType");
			_ds.Display(this.iRecordId, "iRecordId");
		}
	}
	
}
