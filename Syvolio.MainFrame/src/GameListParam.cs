/*
 * Wraps one BaseParam struct under tag 0 as its only field for writing, reading and display;
 * baseParam starts null until assigned or read.
 */
using System;namespace Syvolio
{
public sealed class GameListParam : global::Wup.Jce.JceStruct
{
	public BaseParam baseParam { get; set; }

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.baseParam, 0);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.baseParam = _is.Read<BaseParam>(this.baseParam, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		new global::Wup.Jce.JceDisplayer(_os, _level).Display(this.baseParam, "baseParam");
	}
}
}
