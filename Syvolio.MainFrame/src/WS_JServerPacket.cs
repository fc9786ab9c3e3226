/*
 * A Jce struct of two strings: a protocol name under tag 0 and its data under tag 1.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
  public sealed class WS_JServerPacket : JceStruct
  {
    public string sProtocolName
    {
      get { return _sProtocolName; }
      set { _sProtocolName = value; }
    }
    public string sData
    {
      get { return _sData; }
      set { _sData = value; }
    }
    private string _sProtocolName = "";
    private string _sData = "";

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(sProtocolName, 0, false);
      // sData travels as a string, so any payload it carries must already be text; this struct
      // does not parse it.
      _os.Write(sData, 1, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      sProtocolName = _is.Read(sProtocolName, 0, false);
      sData = _is.Read(sData, 1, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.sProtocolName, "sProtocolName");
      _ds.Display(this.sData, "sData");
    }

  }

}
