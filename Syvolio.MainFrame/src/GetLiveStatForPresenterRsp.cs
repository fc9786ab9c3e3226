/*
 * Wraps a GetLiveStatRsp struct at tag 1 after an int iCode at tag 0, so the nested struct's own
 * 22-tag layout travels inside this one.
 */
namespace Syvolio
{
public sealed class GetLiveStatForPresenterRsp : global::Wup.Jce.JceStruct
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
	/// Null on a new instance until assigned or read; if the data has no tag 1 it stays null
	/// whatever value iCode holds.
	/// </summary>
	public GetLiveStatRsp tStat { get; set; }

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.iCode, 0);
		_os.Write(this.tStat, 1);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.iCode = _is.Read(this.iCode, 0, false);
		this.tStat = _is.Read<GetLiveStatRsp>(this.tStat, 1, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.iCode, "iCode");
		jceDisplayer.Display(this.tStat, "tStat");
	}

	private int _iCode;
}
}
