/*
 * Carries a UserId at tag 0, three strings at tags 1 to 3 and an int at tag 4, with matching
 * write, read and display code in tag order; the strings start as "" and user starts null.
 */
using System.Text;
namespace Syvolio
{
public sealed class GetPropsListReq : global::Wup.Jce.JceStruct
{
	public UserId user { get; set; }

	public string sLang
	{
		get
		{
			return this._sLang;
		}
		set
		{
			this._sLang = value;
		}
	}

	public string sClientType
	{
		get
		{
			return this._sClientType;
		}
		set
		{
			this._sClientType = value;
		}
	}

	/// <summary>
	/// Sent as text at tag 3; nothing here computes a hash or checks the string's form, so the
	/// caller has to supply the value.
	/// </summary>
	public string sMd5
	{
		get
		{
			return this._sMd5;
		}
		set
		{
			this._sMd5 = value;
		}
	}

	/// <summary>
	/// Starts at 0 and is written at tag 4 like any other int; nothing in this struct ties it to
	/// sMd5.
	/// </summary>
	public int iVersion
	{
		get
		{
			return this._iVersion;
		}
		set
		{
			this._iVersion = value;
		}
	}

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.user, 0);
		_os.Write(this.sLang, 1, false);
		_os.Write(this.sClientType, 2, false);
		_os.Write(this.sMd5, 3, false);
		_os.Write(this.iVersion, 4);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.user = _is.Read<UserId>(this.user, 0, false);
		this.sLang = _is.Read(this.sLang, 1, false);
		this.sClientType = _is.Read(this.sClientType, 2, false);
		this.sMd5 = _is.Read(this.sMd5, 3, false);
		this.iVersion = _is.Read(this.iVersion, 4, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.user, "user");
		jceDisplayer.Display(this.sLang, "sLang");
		jceDisplayer.Display(this.sClientType, "sClientType");
		jceDisplayer.Display(this.sMd5, "sMd5");
		jceDisplayer.Display(this.iVersion, "iVersion");
	}

	private string _sLang = "";

	private string _sClientType = "";

	private string _sMd5 = "";

	private int _iVersion;
}
}
