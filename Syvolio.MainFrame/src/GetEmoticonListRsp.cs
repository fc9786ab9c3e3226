/*
 * Holds an int code at tag 0, a dictionary from int keys to EmoticonGroup structs at tag 1 and a
 * long at tag 2, and writes, reads and displays those three in tag order.
 */
using System.Collections.Generic;
namespace Syvolio
{
public sealed class GetEmoticonListRsp : global::Wup.Jce.JceStruct
{
	public int iCode
	{
		get
		{
			return this._iCode;
		}
		set
		{
			this._iCode = value;
		}
	}

	/// <summary>
	/// No initializer, so the map is null on a new instance until assigned or filled from tag 1; a
	/// missing tag 1 leaves it null, while a map that is present but empty does not.
	/// </summary>
	public Dictionary<int, EmoticonGroup> mEmoticonGroup { get; set; }

	public long lUid
	{
		get
		{
			return this._lUid;
		}
		set
		{
			this._lUid = value;
		}
	}

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.iCode, 0);
		_os.Write(this.mEmoticonGroup, 1);
		_os.Write(this.lUid, 2);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.iCode = _is.Read(this.iCode, 0, false);
		// The map type must match both the key and value types the peer encoded, or the read
		// result will not convert.
		this.mEmoticonGroup = _is.Read<Dictionary<int, EmoticonGroup>>(this.mEmoticonGroup, 1, false);
		this.lUid = _is.Read(this.lUid, 2, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.iCode, "iCode");
		jceDisplayer.Display(this.mEmoticonGroup, "mEmoticonGroup");
		jceDisplayer.Display(this.lUid, "lUid");
	}

	/// <summary>
	/// Only the two scalars have backing fields, and both start at 0.
	/// </summary>
	private int _iCode;

	private long _lUid;
}
}
