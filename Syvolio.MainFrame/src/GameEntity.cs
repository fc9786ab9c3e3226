/*
 * Holds one game record as a JCE struct whose thirty-six fields sit on tags 0 through 35. WriteTo
 * encodes the fields into a JceOutputStream in ascending tag order, ReadFrom decodes them from a
 * JceInputStream under the same tags, and Display prints each one by name into a StringBuilder.
 * The three methods share nothing but the properties and their backing fields, so every field must
 * appear in all three with the same tag and type. Two list fields carry GameAbbr and SubGameItem
 * structs, and GameListView carries a list of these records.
 */
using System.Collections.Generic;
namespace Syvolio
{
/// <summary>
/// The overrides of WriteTo, ReadFrom and Display set how this JceStruct is encoded, decoded and
/// printed; the tag numbers, not the property names or their order, decide where each value sits in
/// the encoded data.
/// </summary>
public sealed class GameEntity : global::Wup.Jce.JceStruct
{
	/// <summary>
	/// Backed by _APP, which starts as "", so an instance that is never assigned writes an empty
	/// string under tag 0 rather than null.
	/// </summary>
	public string APP
	{
		get
		{
			return this._APP;
		}
		set
		{
			this._APP = value;
		}
	}

	public string WEB
	{
		get
		{
			return this._WEB;
		}
		set
		{
			this._WEB = value;
		}
	}

	/// <summary>
	/// Int properties like this start at 0 and do no validation, so any int is accepted and written
	/// as is under its tag, here 2.
	/// </summary>
	public int ALL_GAME
	{
		get
		{
			return this._ALL_GAME;
		}
		set
		{
			this._ALL_GAME = value;
		}
	}

	public int PHONE_GAME
	{
		get
		{
			return this._PHONE_GAME;
		}
		set
		{
			this._PHONE_GAME = value;
		}
	}

	public int PC_GAME
	{
		get
		{
			return this._PC_GAME;
		}
		set
		{
			this._PC_GAME = value;
		}
	}

	public int YULE_GAME
	{
		get
		{
			return this._YULE_GAME;
		}
		set
		{
			this._YULE_GAME = value;
		}
	}

	public int id
	{
		get
		{
			return this._id;
		}
		set
		{
			this._id = value;
		}
	}

	public string name
	{
		get
		{
			return this._name;
		}
		set
		{
			this._name = value;
		}
	}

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

	public string pcLogo
	{
		get
		{
			return this._pcLogo;
		}
		set
		{
			this._pcLogo = value;
		}
	}

	public string appLogo
	{
		get
		{
			return this._appLogo;
		}
		set
		{
			this._appLogo = value;
		}
	}

	public string recommendColumnIcon
	{
		get
		{
			return this._recommendColumnIcon;
		}
		set
		{
			this._recommendColumnIcon = value;
		}
	}

	public string recommendGameIcon
	{
		get
		{
			return this._recommendGameIcon;
		}
		set
		{
			this._recommendGameIcon = value;
		}
	}

	public string headImage
	{
		get
		{
			return this._headImage;
		}
		set
		{
			this._headImage = value;
		}
	}

	public string mobileGamesIcon
	{
		get
		{
			return this._mobileGamesIcon;
		}
		set
		{
			this._mobileGamesIcon = value;
		}
	}

	public int type
	{
		get
		{
			return this._type;
		}
		set
		{
			this._type = value;
		}
	}

	public string gameAddr
	{
		get
		{
			return this._gameAddr;
		}
		set
		{
			this._gameAddr = value;
		}
	}

	public int status
	{
		get
		{
			return this._status;
		}
		set
		{
			this._status = value;
		}
	}

	/// <summary>
	/// A long, so WriteTo picks the long Write overload for tag 18 and ReadFrom the long Read
	/// overload; changing it to int switches both overloads, and the peer's type for tag 18 would
	/// have to change with it.
	/// </summary>
	public long createTime
	{
		get
		{
			return this._createTime;
		}
		set
		{
			this._createTime = value;
		}
	}

	public long updateTime
	{
		get
		{
			return this._updateTime;
		}
		set
		{
			this._updateTime = value;
		}
	}

	public string nameLang
	{
		get
		{
			return this._nameLang;
		}
		set
		{
			this._nameLang = value;
		}
	}

	public int switchStatus
	{
		get
		{
			return this._switchStatus;
		}
		set
		{
			this._switchStatus = value;
		}
	}

	public int businessType
	{
		get
		{
			return this._businessType;
		}
		set
		{
			this._businessType = value;
		}
	}

	public string introduction
	{
		get
		{
			return this._introduction;
		}
		set
		{
			this._introduction = value;
		}
	}

	public string introductionLang
	{
		get
		{
			return this._introductionLang;
		}
		set
		{
			this._introductionLang = value;
		}
	}

	public string webHeadImage
	{
		get
		{
			return this._webHeadImage;
		}
		set
		{
			this._webHeadImage = value;
		}
	}

	public string description
	{
		get
		{
			return this._description;
		}
		set
		{
			this._description = value;
		}
	}

	public string descriptionLang
	{
		get
		{
			return this._descriptionLang;
		}
		set
		{
			this._descriptionLang = value;
		}
	}

	/// <summary>
	/// An auto-property with no initializer, so it is null on a new instance until assigned or
	/// filled by ReadFrom from tag 28; code reading it must allow for null.
	/// </summary>
	public List<GameAbbr> gameAbbrList { get; set; }

	public string titleSecond
	{
		get
		{
			return this._titleSecond;
		}
		set
		{
			this._titleSecond = value;
		}
	}

	public string titleSecondLang
	{
		get
		{
			return this._titleSecondLang;
		}
		set
		{
			this._titleSecondLang = value;
		}
	}

	public long popularValue
	{
		get
		{
			return this._popularValue;
		}
		set
		{
			this._popularValue = value;
		}
	}

	public int templateType
	{
		get
		{
			return this._templateType;
		}
		set
		{
			this._templateType = value;
		}
	}

	public int gameTypeCover
	{
		get
		{
			return this._gameTypeCover;
		}
		set
		{
			this._gameTypeCover = value;
		}
	}

	/// <summary>
	/// A plain string under tag 34, separate from the typed subGameItemList at tag 35; nothing here
	/// parses it or checks it against that list.
	/// </summary>
	public string childGames
	{
		get
		{
			return this._childGames;
		}
		set
		{
			this._childGames = value;
		}
	}

	/// <summary>
	/// Starts null like gameAbbrList; tag 35 is the highest in use, so an added field needs an
	/// unused tag such as 36 to leave the existing tags' meaning unchanged.
	/// </summary>
	public List<SubGameItem> subGameItemList { get; set; }

	/// <summary>
	/// Writes every field under its tag, from 0 up to 35 with no gaps. Strings go through the
	/// overload that takes an extra false argument, and numbers and lists go through the
	/// two-argument overloads; each property's static C# type picks which overload runs.
	/// </summary>
	public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
	{
		_os.Write(this.APP, 0, false);
		_os.Write(this.WEB, 1, false);
		_os.Write(this.ALL_GAME, 2);
		_os.Write(this.PHONE_GAME, 3);
		_os.Write(this.PC_GAME, 4);
		_os.Write(this.YULE_GAME, 5);
		_os.Write(this.id, 6);
		_os.Write(this.name, 7, false);
		_os.Write(this.sort, 8);
		_os.Write(this.pcLogo, 9, false);
		_os.Write(this.appLogo, 10, false);
		_os.Write(this.recommendColumnIcon, 11, false);
		_os.Write(this.recommendGameIcon, 12, false);
		_os.Write(this.headImage, 13, false);
		_os.Write(this.mobileGamesIcon, 14, false);
		_os.Write(this.type, 15);
		_os.Write(this.gameAddr, 16, false);
		_os.Write(this.status, 17);
		_os.Write(this.createTime, 18);
		_os.Write(this.updateTime, 19);
		_os.Write(this.nameLang, 20, false);
		_os.Write(this.switchStatus, 21);
		_os.Write(this.businessType, 22);
		_os.Write(this.introduction, 23, false);
		_os.Write(this.introductionLang, 24, false);
		_os.Write(this.webHeadImage, 25, false);
		_os.Write(this.description, 26, false);
		_os.Write(this.descriptionLang, 27, false);
		// Tag 28 holds the whole GameAbbr list as one value, which ReadFrom reads back with the
		// generic Read under the same tag.
		_os.Write(this.gameAbbrList, 28);
		_os.Write(this.titleSecond, 29, false);
		_os.Write(this.titleSecondLang, 30, false);
		_os.Write(this.popularValue, 31);
		_os.Write(this.templateType, 32);
		_os.Write(this.gameTypeCover, 33);
		_os.Write(this.childGames, 34, false);
		_os.Write(this.subGameItemList, 35);
	}

	/// <summary>
	/// Reads each field under the tag WriteTo used, passing the current value first and false to
	/// mark the tag optional, so a missing tag hands back the passed value. Example: a fresh
	/// instance decoded from data that holds only tags 0 to 27 ends with titleSecond as "",
	/// popularValue as 0 and subGameItemList still null.
	/// </summary>
	public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
	{
		// Each assignment replaces the property, so values read here overwrite whatever was set on
		// the instance before the call.
		this.APP = _is.Read(this.APP, 0, false);
		this.WEB = _is.Read(this.WEB, 1, false);
		this.ALL_GAME = _is.Read(this.ALL_GAME, 2, false);
		this.PHONE_GAME = _is.Read(this.PHONE_GAME, 3, false);
		this.PC_GAME = _is.Read(this.PC_GAME, 4, false);
		this.YULE_GAME = _is.Read(this.YULE_GAME, 5, false);
		this.id = _is.Read(this.id, 6, false);
		this.name = _is.Read(this.name, 7, false);
		this.sort = _is.Read(this.sort, 8, false);
		this.pcLogo = _is.Read(this.pcLogo, 9, false);
		this.appLogo = _is.Read(this.appLogo, 10, false);
		this.recommendColumnIcon = _is.Read(this.recommendColumnIcon, 11, false);
		this.recommendGameIcon = _is.Read(this.recommendGameIcon, 12, false);
		this.headImage = _is.Read(this.headImage, 13, false);
		this.mobileGamesIcon = _is.Read(this.mobileGamesIcon, 14, false);
		this.type = _is.Read(this.type, 15, false);
		this.gameAddr = _is.Read(this.gameAddr, 16, false);
		this.status = _is.Read(this.status, 17, false);
		this.createTime = _is.Read(this.createTime, 18, false);
		this.updateTime = _is.Read(this.updateTime, 19, false);
		this.nameLang = _is.Read(this.nameLang, 20, false);
		this.switchStatus = _is.Read(this.switchStatus, 21, false);
		this.businessType = _is.Read(this.businessType, 22, false);
		this.introduction = _is.Read(this.introduction, 23, false);
		this.introductionLang = _is.Read(this.introductionLang, 24, false);
		this.webHeadImage = _is.Read(this.webHeadImage, 25, false);
		this.description = _is.Read(this.description, 26, false);
		this.descriptionLang = _is.Read(this.descriptionLang, 27, false);
		// The generic Read returns the declared list type. The
		// element type has to match what the peer wrote under tag 28.
		this.gameAbbrList = _is.Read<List<GameAbbr>>(this.gameAbbrList, 28, false);
		this.titleSecond = _is.Read(this.titleSecond, 29, false);
		this.titleSecondLang = _is.Read(this.titleSecondLang, 30, false);
		this.popularValue = _is.Read(this.popularValue, 31, false);
		this.templateType = _is.Read(this.templateType, 32, false);
		this.gameTypeCover = _is.Read(this.gameTypeCover, 33, false);
		this.childGames = _is.Read(this.childGames, 34, false);
		this.subGameItemList = _is.Read<List<SubGameItem>>(this.subGameItemList, 35, false);
	}

	/// <summary>
	/// Wraps the caller's StringBuilder in a JceDisplayer at indent level _level and appends every
	/// field labelled with its property name, in the same tag order as WriteTo; it only reads the
	/// fields.
	/// </summary>
	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		global::Wup.Jce.JceDisplayer jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
		jceDisplayer.Display(this.APP, "APP");
		jceDisplayer.Display(this.WEB, "WEB");
		jceDisplayer.Display(this.ALL_GAME, "ALL_GAME");
		jceDisplayer.Display(this.PHONE_GAME, "PHONE_GAME");
		jceDisplayer.Display(this.PC_GAME, "PC_GAME");
		jceDisplayer.Display(this.YULE_GAME, "YULE_GAME");
		jceDisplayer.Display(this.id, "id");
		jceDisplayer.Display(this.name, "name");
		jceDisplayer.Display(this.sort, "sort");
		jceDisplayer.Display(this.pcLogo, "pcLogo");
		jceDisplayer.Display(this.appLogo, "appLogo");
		jceDisplayer.Display(this.recommendColumnIcon, "recommendColumnIcon");
		jceDisplayer.Display(this.recommendGameIcon, "recommendGameIcon");
		jceDisplayer.Display(this.headImage, "headImage");
		jceDisplayer.Display(this.mobileGamesIcon, "mobileGamesIcon");
		jceDisplayer.Display(this.type, "type");
		jceDisplayer.Display(this.gameAddr, "gameAddr");
		jceDisplayer.Display(this.status, "status");
		jceDisplayer.Display(this.createTime, "createTime");
		jceDisplayer.Display(this.updateTime, "updateTime");
		jceDisplayer.Display(this.nameLang, "nameLang");
		jceDisplayer.Display(this.switchStatus, "switchStatus");
		jceDisplayer.Display(this.businessType, "businessType");
		jceDisplayer.Display(this.introduction, "introduction");
		jceDisplayer.Display(this.introductionLang, "introductionLang");
		jceDisplayer.Display(this.webHeadImage, "webHeadImage");
		jceDisplayer.Display(this.description, "description");
		jceDisplayer.Display(this.descriptionLang, "descriptionLang");
		jceDisplayer.Display(this.gameAbbrList, "gameAbbrList");
		jceDisplayer.Display(this.titleSecond, "titleSecond");
		jceDisplayer.Display(this.titleSecondLang, "titleSecondLang");
		jceDisplayer.Display(this.popularValue, "popularValue");
		jceDisplayer.Display(this.templateType, "templateType");
		jceDisplayer.Display(this.gameTypeCover, "gameTypeCover");
		jceDisplayer.Display(this.childGames, "childGames");
		jceDisplayer.Display(this.subGameItemList, "subGameItemList");
	}

	/// <summary>
	/// String backing fields start as "" rather than null, and that is the value a new instance
	/// writes and keeps when ReadFrom finds no tag for it.
	/// </summary>
	private string _APP = "";

	private string _WEB = "";

	/// <summary>
	/// Numeric backing fields take the C# default of 0, or 0L for the longs, so unassigned counts
	/// and times encode as zero.
	/// </summary>
	private int _ALL_GAME;

	private int _PHONE_GAME;

	private int _PC_GAME;

	private int _YULE_GAME;

	private int _id;

	private string _name = "";

	private int _sort;

	private string _pcLogo = "";

	private string _appLogo = "";

	private string _recommendColumnIcon = "";

	private string _recommendGameIcon = "";

	private string _headImage = "";

	private string _mobileGamesIcon = "";

	private int _type;

	private string _gameAddr = "";

	private int _status;

	private long _createTime;

	private long _updateTime;

	private string _nameLang = "";

	private int _switchStatus;

	private int _businessType;

	private string _introduction = "";

	private string _introductionLang = "";

	private string _webHeadImage = "";

	private string _description = "";

	private string _descriptionLang = "";

	private string _titleSecond = "";

	private string _titleSecondLang = "";

	private long _popularValue;

	private int _templateType;

	private int _gameTypeCover;

	/// <summary>
	/// The last backing field; the two list properties use compiler-generated storage and so have
	/// no field here.
	/// </summary>
	private string _childGames = "";

}
}
