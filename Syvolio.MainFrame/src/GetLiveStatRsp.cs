/*
 * Holds 22 scalar values on tags 0 through 21: longs at tags 0, 6 and 16, strings at 14, 15 and
 * 21, and ints on the other sixteen. WriteTo, ReadFrom and Display each go through all 22 in
 * ascending tag order, and the backing fields at the end start at 0 or "".
 * GetLiveStatForPresenterRsp carries an instance of this struct at its tag 1.
 */
using System;namespace Syvolio
{
public sealed class GetLiveStatRsp : global::Wup.Jce.JceStruct
{
	public long lRoomId
	{
		get
		{
			return this._lRoomId;
		}
		set
		{
			this._lRoomId = value;
		}
	}

	/// <summary>
	/// An int, unlike lRoomId, so the int overload writes it at tag 1; widening it to long would
	/// mean the peer has to change tag 1 as well.
	/// </summary>
	public int iStartTime
	{
		get
		{
			return this._iStartTime;
		}
		set
		{
			this._iStartTime = value;
		}
	}

	public int iTotalTime
	{
		get
		{
			return this._iTotalTime;
		}
		set
		{
			this._iTotalTime = value;
		}
	}

	public int iGiftCount
	{
		get
		{
			return this._iGiftCount;
		}
		set
		{
			this._iGiftCount = value;
		}
	}

	public int iMaxAttendee
	{
		get
		{
			return this._iMaxAttendee;
		}
		set
		{
			this._iMaxAttendee = value;
		}
	}

	public int iShareCount
	{
		get
		{
			return this._iShareCount;
		}
		set
		{
			this._iShareCount = value;
		}
	}

	/// <summary>
	/// Declared long while the counts around it are int, so tag 6 can hold values beyond the int
	/// range.
	/// </summary>
	public long lCoin
	{
		get
		{
			return this._lCoin;
		}
		set
		{
			this._lCoin = value;
		}
	}

	public int iMsgCount
	{
		get
		{
			return this._iMsgCount;
		}
		set
		{
			this._iMsgCount = value;
		}
	}

	public int iCola
	{
		get
		{
			return this._iCola;
		}
		set
		{
			this._iCola = value;
		}
	}

	public int iGiftNum
	{
		get
		{
			return this._iGiftNum;
		}
		set
		{
			this._iGiftNum = value;
		}
	}

	public int iFreeGiftNum
	{
		get
		{
			return this._iFreeGiftNum;
		}
		set
		{
			this._iFreeGiftNum = value;
		}
	}

	public int iGiftPeopleNum
	{
		get
		{
			return this._iGiftPeopleNum;
		}
		set
		{
			this._iGiftPeopleNum = value;
		}
	}

	public int iEndTime
	{
		get
		{
			return this._iEndTime;
		}
		set
		{
			this._iEndTime = value;
		}
	}

	public int iExp
	{
		get
		{
			return this._iExp;
		}
		set
		{
			this._iExp = value;
		}
	}

	/// <summary>
	/// The first string in the struct, at tag 14; it starts as "", so an unset value writes an
	/// empty string rather than null.
	/// </summary>
	public string sDev
	{
		get
		{
			return this._sDev;
		}
		set
		{
			this._sDev = value;
		}
	}

	public string sVersion
	{
		get
		{
			return this._sVersion;
		}
		set
		{
			this._sVersion = value;
		}
	}

	public long lLiveId
	{
		get
		{
			return this._lLiveId;
		}
		set
		{
			this._lLiveId = value;
		}
	}

	public int iGiftPeopleNumDiamond
	{
		get
		{
			return this._iGiftPeopleNumDiamond;
		}
		set
		{
			this._iGiftPeopleNumDiamond = value;
		}
	}

	public int iFansCountAdd
	{
		get
		{
			return this._iFansCountAdd;
		}
		set
		{
			this._iFansCountAdd = value;
		}
	}

	public int iFanGroupCountAdd
	{
		get
		{
			return this._iFanGroupCountAdd;
		}
		set
		{
			this._iFanGroupCountAdd = value;
		}
	}

	public int iVipCountAdd
	{
		get
		{
			return this._iVipCountAdd;
		}
		set
		{
			this._iVipCountAdd = value;
		}
	}

	/// <summary>
	/// A string at tag 21, not a number; no parsing is done here, so whatever text the peer sends
	/// is kept unchanged.
	/// </summary>
	public string sSubscribeIncome
	{
		get
		{
			return this._sSubscribeIncome;
		}
		set
		{
			this._sSubscribeIncome = value;
		}
	}

	/// <summary>
	/// Writes all 22 fields from tag 0 to tag 21 with no gaps. Strings use the overload with the
	/// extra false argument, and longs and ints use the two-argument overloads, each picked by the
	/// property's static type.
	/// </summary>
	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.lRoomId, 0);
		_os.Write(this.iStartTime, 1);
		_os.Write(this.iTotalTime, 2);
		_os.Write(this.iGiftCount, 3);
		_os.Write(this.iMaxAttendee, 4);
		_os.Write(this.iShareCount, 5);
		_os.Write(this.lCoin, 6);
		_os.Write(this.iMsgCount, 7);
		_os.Write(this.iCola, 8);
		_os.Write(this.iGiftNum, 9);
		_os.Write(this.iFreeGiftNum, 10);
		_os.Write(this.iGiftPeopleNum, 11);
		_os.Write(this.iEndTime, 12);
		_os.Write(this.iExp, 13);
		_os.Write(this.sDev, 14, false);
		_os.Write(this.sVersion, 15, false);
		_os.Write(this.lLiveId, 16);
		_os.Write(this.iGiftPeopleNumDiamond, 17);
		_os.Write(this.iFansCountAdd, 18);
		_os.Write(this.iFanGroupCountAdd, 19);
		_os.Write(this.iVipCountAdd, 20);
		_os.Write(this.sSubscribeIncome, 21, false);
	}

	/// <summary>
	/// Reads the same 22 tags, each marked optional, so a missing tag hands back the current value.
	/// Example: a fresh instance decoded from data that stops after tag 13 keeps sDev, sVersion and
	/// sSubscribeIncome as "", and lLiveId and the four ints at tags 17 to 20 as 0.
	/// </summary>
	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.lRoomId = _is.Read(this.lRoomId, 0, false);
		this.iStartTime = _is.Read(this.iStartTime, 1, false);
		this.iTotalTime = _is.Read(this.iTotalTime, 2, false);
		this.iGiftCount = _is.Read(this.iGiftCount, 3, false);
		this.iMaxAttendee = _is.Read(this.iMaxAttendee, 4, false);
		this.iShareCount = _is.Read(this.iShareCount, 5, false);
		this.lCoin = _is.Read(this.lCoin, 6, false);
		this.iMsgCount = _is.Read(this.iMsgCount, 7, false);
		this.iCola = _is.Read(this.iCola, 8, false);
		this.iGiftNum = _is.Read(this.iGiftNum, 9, false);
		this.iFreeGiftNum = _is.Read(this.iFreeGiftNum, 10, false);
		this.iGiftPeopleNum = _is.Read(this.iGiftPeopleNum, 11, false);
		this.iEndTime = _is.Read(this.iEndTime, 12, false);
		this.iExp = _is.Read(this.iExp, 13, false);
		this.sDev = _is.Read(this.sDev, 14, false);
		this.sVersion = _is.Read(this.sVersion, 15, false);
		this.lLiveId = _is.Read(this.lLiveId, 16, false);
		this.iGiftPeopleNumDiamond = _is.Read(this.iGiftPeopleNumDiamond, 17, false);
		this.iFansCountAdd = _is.Read(this.iFansCountAdd, 18, false);
		this.iFanGroupCountAdd = _is.Read(this.iFanGroupCountAdd, 19, false);
		this.iVipCountAdd = _is.Read(this.iVipCountAdd, 20, false);
		this.sSubscribeIncome = _is.Read(this.sSubscribeIncome, 21, false);
	}

	/// <summary>
	/// Appends each of the 22 fields under its property name to the StringBuilder at indent _level,
	/// in the same tag order as WriteTo.
	/// </summary>
	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.lRoomId, "lRoomId");
		jceDisplayer.Display(this.iStartTime, "iStartTime");
		jceDisplayer.Display(this.iTotalTime, "iTotalTime");
		jceDisplayer.Display(this.iGiftCount, "iGiftCount");
		jceDisplayer.Display(this.iMaxAttendee, "iMaxAttendee");
		jceDisplayer.Display(this.iShareCount, "iShareCount");
		jceDisplayer.Display(this.lCoin, "lCoin");
		jceDisplayer.Display(this.iMsgCount, "iMsgCount");
		jceDisplayer.Display(this.iCola, "iCola");
		jceDisplayer.Display(this.iGiftNum, "iGiftNum");
		jceDisplayer.Display(this.iFreeGiftNum, "iFreeGiftNum");
		jceDisplayer.Display(this.iGiftPeopleNum, "iGiftPeopleNum");
		jceDisplayer.Display(this.iEndTime, "iEndTime");
		jceDisplayer.Display(this.iExp, "iExp");
		jceDisplayer.Display(this.sDev, "sDev");
		jceDisplayer.Display(this.sVersion, "sVersion");
		jceDisplayer.Display(this.lLiveId, "lLiveId");
		jceDisplayer.Display(this.iGiftPeopleNumDiamond, "iGiftPeopleNumDiamond");
		jceDisplayer.Display(this.iFansCountAdd, "iFansCountAdd");
		jceDisplayer.Display(this.iFanGroupCountAdd, "iFanGroupCountAdd");
		jceDisplayer.Display(this.iVipCountAdd, "iVipCountAdd");
		jceDisplayer.Display(this.sSubscribeIncome, "sSubscribeIncome");
	}

	/// <summary>
	/// Backing fields follow tag order except that the three strings come last; declaration order
	/// has no effect on the encoding, which the tags in WriteTo and ReadFrom set.
	/// </summary>
	private long _lRoomId;

	private int _iStartTime;

	private int _iTotalTime;

	private int _iGiftCount;

	private int _iMaxAttendee;

	private int _iShareCount;

	private long _lCoin;

	private int _iMsgCount;

	private int _iCola;

	private int _iGiftNum;

	private int _iFreeGiftNum;

	private int _iGiftPeopleNum;

	private int _iEndTime;

	private int _iExp;

	private long _lLiveId;

	private int _iGiftPeopleNumDiamond;

	private int _iFansCountAdd;

	private int _iFanGroupCountAdd;

	private int _iVipCountAdd;

	/// <summary>
	/// The strings start as "", so WriteTo and Display see empty text, not null, on a new instance.
	/// </summary>
	private string _sDev = "";

	private string _sVersion = "";

	private string _sSubscribeIncome = "";
}
}
