/*
 * Holds a list of GameEntity records as one value under tag 0, read back with the generic Read;
 * the list stays null until assigned or read, and GameEntity's tag layout sets what each element
 * carries.
 */
using System.Collections.Generic;
namespace Syvolio
{
public sealed class GameListView : global::Wup.Jce.JceStruct
{
	public List<GameEntity> gameDetailList { get; set; }

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.gameDetailList, 0);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.gameDetailList = _is.Read<List<GameEntity>>(this.gameDetailList, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		new global::Wup.Jce.JceDisplayer(_os, _level).Display(this.gameDetailList, "gameDetailList");
	}
}
}
