/*
 * Carries five fields: a UserId at tag 0, a list of ints at tag 1, two longs at tags 2 and 3 and
 * an int at tag 4. The properties are declared in a different order from their tags, so WriteTo
 * and ReadFrom, not the property list, set the layout.
 */
using System.Collections.Generic;
namespace Syvolio
{
public sealed class GetEmoticonListReq : global::Wup.Jce.JceStruct
{
	public UserId tUser { get; set; }

	public long lAnchorId
	{
		get
		{
			return this._lAnchorId;
		}
		set
		{
			this._lAnchorId = value;
		}
	}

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
	/// Written at tag 1, ahead of lAnchorId and lRoomId even though it is declared after them; it
	/// is null on a new instance until assigned or read.
	/// </summary>
	public List<int> vEmoticonType { get; set; }

	public int iBusinessType
	{
		get
		{
			return this._iBusinessType;
		}
		set
		{
			this._iBusinessType = value;
		}
	}

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.tUser, 0);
		_os.Write(this.vEmoticonType, 1);
		_os.Write(this.lAnchorId, 2);
		_os.Write(this.lRoomId, 3);
		_os.Write(this.iBusinessType, 4);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.tUser = _is.Read<UserId>(this.tUser, 0, false);
		this.vEmoticonType = _is.Read<List<int>>(this.vEmoticonType, 1, false);
		this.lAnchorId = _is.Read(this.lAnchorId, 2, false);
		this.lRoomId = _is.Read(this.lRoomId, 3, false);
		this.iBusinessType = _is.Read(this.iBusinessType, 4, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.tUser, "tUser");
		jceDisplayer.Display(this.vEmoticonType, "vEmoticonType");
		jceDisplayer.Display(this.lAnchorId, "lAnchorId");
		jceDisplayer.Display(this.lRoomId, "lRoomId");
		jceDisplayer.Display(this.iBusinessType, "iBusinessType");
	}

	/// <summary>
	/// _lAnchorId and _lRoomId are longs, so they go through the long overloads of Write and Read
	/// for tags 2 and 3, and both start at 0L.
	/// </summary>
	private long _lAnchorId;

	private long _lRoomId;

	private int _iBusinessType;
}
}
