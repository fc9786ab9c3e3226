/*
 * Carries one UserId struct under tag 0 as its only field for writing, reading and display; user
 * is null on a new instance until assigned or read.
 */
using System;namespace Syvolio
{
public sealed class GetAnchorPanelInfoReq : global::Wup.Jce.JceStruct
{
	public UserId user { get; set; }

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.user, 0);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.user = _is.Read<UserId>(this.user, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		new global::Wup.Jce.JceDisplayer(_os, _level).Display(this.user, "user");
	}
}
}
