/*
 * Carries a nested BaseParam record and an int through a tagged binary stream, with every read
 * optional so that absent tags leave current values in place.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	/// <summary>
	/// Request parameters: a nested BaseParam at tag 0 and lcid at tag 1.
	/// </summary>
	public sealed class GameCategoryListParam : JceStruct
    {
		public BaseParam baseParam { get; set; }

		private int _lcid;
		public int lcid
		{
			get { return _lcid; }
			set { _lcid = value; }
			}
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(baseParam, 0);
			_os.Write(lcid, 1);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			// With tag 0 absent, baseParam keeps its prior value, which is null on a fresh
			// instance.
			this.baseParam = _is.Read(this.baseParam, 0, false);
			this.lcid = _is.Read(this.lcid, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.baseParam, "baseParam");
			_ds.Display(this.lcid, "lcid");
		}
	}
	
}
