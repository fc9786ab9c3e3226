/*
 * Sends a UserId at tag 0 and a long lRoomId at tag 1, with matching read and display code in the
 * same tag order.
 */
using System.Text;
namespace Syvolio
{
public sealed class GetLiveStatForPresenterReq : global::Wup.Jce.JceStruct
{
	/// <summary>
	/// No initializer, so user is null until assigned or read, while lRoomId starts at 0L from its
	/// backing field.
	/// </summary>
	public UserId user { get; set; }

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

	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.user, 0);
		_os.Write(this.lRoomId, 1);
	}

	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		this.user = _is.Read<UserId>(this.user, 0, false);
		this.lRoomId = _is.Read(this.lRoomId, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.user, "user");
		jceDisplayer.Display(this.lRoomId, "lRoomId");
	}

	private long _lRoomId;
}
}
