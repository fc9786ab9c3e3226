using System;namespace Syvolio
{
/// <summary>
/// The token string sits at tag 0 and iZenterixTokenTime at tag 1. The string falls back to "" and the
/// int to 0 when the response omits them.
/// </summary>
public sealed class GetZenterixSdkTokenRsp : global::Wup.Jce.JceStruct
{
	public string sZenterixToken
	{
		get
		{
			return this._sZenterixToken;
		}
		set
		{
			this._sZenterixToken = value;
		}
	}

	public int iZenterixTokenTime
	{
		get
		{
			return this._iZenterixTokenTime;
		}
		set
		{
			this._iZenterixTokenTime = value;
		}
	}

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.sZenterixToken, 0, false);
		_os.Write(this.iZenterixTokenTime, 1);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.sZenterixToken = _is.Read(this.sZenterixToken, 0, false);
		this.iZenterixTokenTime = _is.Read(this.iZenterixTokenTime, 1, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.sZenterixToken, "sZenterixToken");
		jceDisplayer.Display(this.iZenterixTokenTime, "iZenterixTokenTime");
	}

	/// <summary>
	/// Starts as "", so a response without tag 0 yields an empty token rather than null.
	/// </summary>
	private string _sZenterixToken = "";

	private int _iZenterixTokenTime;
}
}
