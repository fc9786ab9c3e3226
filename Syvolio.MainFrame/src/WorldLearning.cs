/*
 * Two Jce structs: a language entry with an integer lcid and three strings under tags 0 to 3, and
 * a wrapper that holds a list of such entries under tag 0.
 */
using System.Collections.Generic;
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
  public sealed class WorldLangEntity : JceStruct
  {
    public int lcid
    {
      get { return _lcid; }
      set { _lcid = value; }
    }
    private int _lcid;

    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _name = "";

    public string code
    {
      get { return _code; }
      set { _code = value; }
    }
    private string _code = "";

    public string value
    {
      // Inside this setter, value is the implicit setter parameter, not the property, so the
      // assignment stores the new value instead of calling itself; in WriteTo and Display the name
      // means the property.
      get { return _value; }
      set { _value = value; }
    }
    private string _value = "";

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lcid, 0);
      _os.Write(name, 1, false);
      _os.Write(code, 2, false);
      _os.Write(value, 3, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      lcid = _is.Read<int>(lcid, 0, false);
      name = _is.Read(name, 1, false);
      code = _is.Read(code, 2, false);
      value = _is.Read(value, 3, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.lcid, "lcid");
      _ds.Display(this.name, "name");
      _ds.Display(this.code, "code");
      _ds.Display(this.value, "value");
    }

  }

  public sealed class WorldLangListView : JceStruct
  {
    /// <summary>
    /// Has no initializer, so the list is null until it is assigned or read; ReadFrom passes that
    /// current value as its fallback.
    /// </summary>
    public List<WorldLangEntity> worldLangDetailList { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(worldLangDetailList, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      worldLangDetailList = _is.Read(worldLangDetailList, 0, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.worldLangDetailList, "worldLangDetailList");
    }
  }
}
