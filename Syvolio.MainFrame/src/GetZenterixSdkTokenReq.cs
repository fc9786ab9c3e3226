/*
 * Carries one UserId under tag 0 as its only field; tUser is null on a new instance until assigned
 * or read.
 */
using System;namespace Syvolio
{
public sealed class GetZenterixSdkTokenReq : global::Wup.Jce.JceStruct
{
	public UserId tUser { get; set; }

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.tUser, 0);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.tUser = _is.Read<UserId>(this.tUser, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		new global::Wup.Jce.JceDisplayer(_os, _level).Display(this.tUser, "tUser");
	}
}
}
