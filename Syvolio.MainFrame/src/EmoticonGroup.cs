/*
 * Describes an emoticon group: a type, an owner id, a group id, the EmoticonInfo items it holds, a
 * name, a use flag, a required level, a description, a sort key and a URL. These are carried in
 * Jce form under tags 0 to 9. WriteTo and ReadFrom use the same tag for each field, and Display
 * prints the fields in that order.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace Syvolio
{
	public sealed class EmoticonGroup : JceStruct
    {
		private int _iType;
		public int iType
		{
			get { return _iType; }
			set { _iType = value; }
			}

		/// <summary>
		/// The owner id is the one long field here, at tag 1.
		/// </summary>
		private long _lOwnerId;
		public long lOwnerId
		{
			get { return _lOwnerId; }
			set { _lOwnerId = value; }
			}

		private int _iGroupId;
		public int iGroupId
		{
			get { return _iGroupId; }
			set { _iGroupId = value; }
			}

		/// <summary>
		/// The nested emoticons go at tag 3. The list starts as null, and each EmoticonInfo in it
		/// brings its own tags 0 to 11.
		/// </summary>
		public List<EmoticonInfo> vEmoticonInfo { get; set; }

		private string _sGroupName = "";
		public string sGroupName
		{
			get { return _sGroupName; }
			set { _sGroupName = value; }
			}

		/// <summary>
		/// bCanUse is the only bool here, at tag 5, and it defaults to false. EmoticonInfo has a
		/// bool of its own at tag 3.
		/// </summary>
		private bool _bCanUse;
		public bool bCanUse
		{
			get { return _bCanUse; }
			set { _bCanUse = value; }
			}

		private int _iUserLevel;
		public int iUserLevel
		{
			get { return _iUserLevel; }
			set { _iUserLevel = value; }
			}

		private string _sDesc = "";
		public string sDesc
		{
			get { return _sDesc; }
			set { _sDesc = value; }
			}

		private int _iSort;
		public int iSort
		{
			get { return _iSort; }
			set { _iSort = value; }
			}

		private string _sUrl = "";
		public string sUrl
		{
			get { return _sUrl; }
			set { _sUrl = value; }
			}
	
		/// <summary>
		/// Every field is written in ascending tag order, from iType at 0 to sUrl at 9.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iType, 0);
			_os.Write(lOwnerId, 1);
			_os.Write(iGroupId, 2);
			_os.Write(vEmoticonInfo, 3);
			_os.Write(sGroupName, 4);
			_os.Write(bCanUse, 5);
			_os.Write(iUserLevel, 6);
			_os.Write(sDesc, 7);
			_os.Write(iSort, 8);
			_os.Write(sUrl, 9);
		}
		
		/// <summary>
		/// ReadFrom gives each field's current value to Read as the fallback, under the same tag
		/// that WriteTo used.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.iType = _is.Read(this.iType, 0, false);
			this.lOwnerId = _is.Read(this.lOwnerId, 1, false);
			this.iGroupId = _is.Read(this.iGroupId, 2, false);
			this.vEmoticonInfo = _is.Read(this.vEmoticonInfo, 3, false);
			this.sGroupName = _is.Read(this.sGroupName, 4, false);
			this.bCanUse = _is.Read(this.bCanUse, 5, false);
			this.iUserLevel = _is.Read(this.iUserLevel, 6, false);
			this.sDesc = _is.Read(this.sDesc, 7, false);
			this.iSort = _is.Read(this.iSort, 8, false);
			this.sUrl = _is.Read(this.sUrl, 9, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iType, "iType");
			_ds.Display(this.lOwnerId, "lOwnerId");
			_ds.Display(this.iGroupId, "iGroupId");
			_ds.Display(this.vEmoticonInfo, "vEmoticonInfo");
			_ds.Display(this.sGroupName, "sGroupName");
			_ds.Display(this.bCanUse, "bCanUse");
			_ds.Display(this.iUserLevel, "iUserLevel");
			_ds.Display(this.sDesc, "sDesc");
			_ds.Display(this.iSort, "iSort");
			_ds.Display(this.sUrl, "sUrl");
		}
	}
	
}
