/*
 * Represents one sub-game entry as a long game id, an int sort value and a name string, encoded as
 * JCE tags 0 to 2. The class stores sort but does no ordering itself.
 */
using Wup.Jce;

namespace Syvolio
{
	public sealed class SubGameItem : JceStruct
	{
		public long gameId
		{
			get
			{
				return this._gameId;
			}
			set
			{
				this._gameId = value;
			}
		}
		private long _gameId;

		public int sort
		{
			get
			{
				return this._sort;
			}
			set
			{
				this._sort = value;
			}
		}
		private int _sort;

		public string gameName
		{
			get
			{
				return this._gameName;
			}
			set
			{
				this._gameName = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.gameId, 0);
			_os.Write(this.sort, 1);
			_os.Write(this.gameName, 2, false);
		}

		/// <summary>
		/// All three tags are optional on read, so a missing gameName stays at its "" default.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.gameId = _is.Read(this.gameId, 0, false);
			this.sort = _is.Read(this.sort, 1, false);
			this.gameName = _is.Read(this.gameName, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.gameId, "gameId");
			jceDisplayer.Display(this.sort, "sort");
			jceDisplayer.Display(this.gameName, "gameName");
		}

		/// <summary>
		/// Starting this field as "" means an entry that carries only ids still writes a string for
		/// tag 2.
		/// </summary>
		private string _gameName = "";
	}
}
