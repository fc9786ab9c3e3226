/*
 * Holds two lists of GameEntity, carried in Jce form under tags 0 and 1 and printed by name.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class GameCategoryListView : JceStruct
    {
		/// <summary>
		/// Both lists have no initializer and are null until they are set or read.
		/// </summary>
		public List<GameEntity> nationalHotGameList { get; set; }

		public List<GameEntity> globalGameList { get; set; }
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(nationalHotGameList, 0);
			_os.Write(globalGameList, 1);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			this.nationalHotGameList = _is.Read(this.nationalHotGameList, 0, false);
			this.globalGameList = _is.Read(this.globalGameList, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.nationalHotGameList, "nationalHotGameList");
			_ds.Display(this.globalGameList, "globalGameList");
		}
	}
	
}
