/*
 * Holds a text value and a language id under Jce tags 0 and 1, with both read back under the same
 * tags.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class GameAbbr : JceStruct
    {
		private string _value = "";
		public string value
		{
			get { return _value; }
			// Inside the setter, value is the implicit parameter rather than the property of the
			// same name. In WriteTo and ReadFrom, value means the property.
			set { _value = value; }
			}

		private int _langId;
		public int langId
		{
			get { return _langId; }
			set { _langId = value; }
			}
	
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(value, 0);
			_os.Write(langId, 1);
		}
		
		public override void ReadFrom(JceInputStream _is) 
		{
			this.value = _is.Read(this.value, 0, false);
			this.langId = _is.Read(this.langId, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.value, "value");
			_ds.Display(this.langId, "langId");
		}
	}
	
}
