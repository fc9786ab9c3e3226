/*
 * A Jce struct holding a room id, a user id, an anchor id and a VIP level under tags 0 to 3, with
 * the same write, read and display pattern as the other structs.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
  public sealed class VIPLevelChangeNotice : JceStruct
  {
    public long lRoomId
    {
      get { return _lRoomId; }
      set { _lRoomId = value; }
    }

    public long lUid
    {
      get { return _lUid; }
      set { _lUid = value; }
    }

    public long lAnchorId
    {
      get { return _lAnchorId; }
      set { _lAnchorId = value; }
    }

    public int iVIPLevel
    {
      get { return _iVIPLevel; }
      set { _iVIPLevel = value; }
    }

    /// <summary>
    /// The backing fields have no initializers; all four are value types and start at 0.
    /// </summary>
    private long _lRoomId;
    private long _lUid;
    private long _lAnchorId;
    private int _iVIPLevel;

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lRoomId, 0);
      _os.Write(lUid, 1);
      _os.Write(lAnchorId, 2);
      _os.Write(iVIPLevel, 3);
    }

    /// <summary>
    /// Absent tags keep the current value, so reading into a fresh object leaves any missing field
    /// at 0.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      lRoomId = _is.Read<long>(lRoomId, 0, false);
      lUid = _is.Read<long>(lUid, 1, false);
      lAnchorId = _is.Read<long>(lAnchorId, 2, false);
      iVIPLevel = _is.Read<int>(iVIPLevel, 3, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.lRoomId, "lRoomId");
      _ds.Display(this.lUid, "lUid");
      _ds.Display(this.lAnchorId, "lAnchorId");
      _ds.Display(this.iVIPLevel, "iVIPLevel");
    }

  }
}
