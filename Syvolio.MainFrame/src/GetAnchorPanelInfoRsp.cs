/*
 * Pairs an int code at tag 0 with an AnchorPanelInfo struct at tag 1, and WriteTo, ReadFrom and
 * Display handle both in that tag order.
 */
namespace Syvolio
{
public sealed class GetAnchorPanelInfoRsp : global::Wup.Jce.JceStruct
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
	/// No initializer, so on a new instance tInfo stays null when the data has no tag 1, even after
	/// iCode has been read.
	/// </summary>
	public AnchorPanelInfo tInfo { get; set; }

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.iCode, 0);
		_os.Write(this.tInfo, 1);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.iCode = _is.Read(this.iCode, 0, false);
		this.tInfo = _is.Read<AnchorPanelInfo>(this.tInfo, 1, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.iCode, "iCode");
		jceDisplayer.Display(this.tInfo, "tInfo");
	}

	private int _iCode;
}
}
