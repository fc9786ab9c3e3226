/*
 * Describes a cover label with an id, a colour code, a label type, a sort key, a title with a
 * language string, a number and a long timestamp. These go out in Jce form under tags 0 to 7 and
 * come back under the same tags. All three methods walk the fields in declaration order, so a new
 * field needs a new tag in WriteTo, ReadFrom and Display together.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class CoverLabelView : JceStruct
    {
		private int _id;
		public int id
		{
			get { return _id; }
			set { _id = value; }
			}

		private int _colorType;
		public int colorType
		{
			get { return _colorType; }
			set { _colorType = value; }
			}

		/// <summary>
		/// Unlike colorType, which is an int at tag 1, labelType is a string at tag 2, and it
		/// starts empty rather than null.
		/// </summary>
		private string _labelType = "";
		public string labelType
		{
			get { return _labelType; }
			set { _labelType = value; }
			}

		private int _sort;
		public int sort
		{
			get { return _sort; }
			set { _sort = value; }
			}

		private string _title = "";
		public string title
		{
			get { return _title; }
			set { _title = value; }
			}

		private string _titleLang = "";
		public string titleLang
		{
			get { return _titleLang; }
			set { _titleLang = value; }
			}

		private int _number;
		public int number
		{
			get { return _number; }
			set { _number = value; }
			}

		/// <summary>
		/// This is a long on the wire. This field's type and the peer's type for tag 7 must
		/// change together.
		/// </summary>
		private long _timestamp;
		public long timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
			}
	
		/// <summary>
		/// The tags run from 0 to 7 with no gaps: id is 0 and timestamp is 7.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(id, 0);
			_os.Write(colorType, 1);
			_os.Write(labelType, 2);
			_os.Write(sort, 3);
			_os.Write(title, 4);
			_os.Write(titleLang, 5);
			_os.Write(number, 6);
			_os.Write(timestamp, 7);
		}
		
		/// <summary>
		/// Each Read is given the current field value and the same tag as in WriteTo; the false
		/// flag makes every tag optional.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.id = _is.Read(this.id, 0, false);
			this.colorType = _is.Read(this.colorType, 1, false);
			this.labelType = _is.Read(this.labelType, 2, false);
			this.sort = _is.Read(this.sort, 3, false);
			this.title = _is.Read(this.title, 4, false);
			this.titleLang = _is.Read(this.titleLang, 5, false);
			this.number = _is.Read(this.number, 6, false);
			this.timestamp = _is.Read(this.timestamp, 7, false);
		}
		
		/// <summary>
		/// Display appends each value under its property name, at the nesting level the caller
		/// passes in.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.id, "id");
			_ds.Display(this.colorType, "colorType");
			_ds.Display(this.labelType, "labelType");
			_ds.Display(this.sort, "sort");
			_ds.Display(this.title, "title");
			_ds.Display(this.titleLang, "titleLang");
			_ds.Display(this.number, "number");
			_ds.Display(this.timestamp, "timestamp");
		}
	}
	
}
