/*
 * Has the same single tag-0 BaseParam layout as GameListParam, so the two encode the same way and
 * only the C# type differs; baseParam starts null.
 */
using System;namespace Syvolio
{
public sealed class GameListPcParam : global::Wup.Jce.JceStruct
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
